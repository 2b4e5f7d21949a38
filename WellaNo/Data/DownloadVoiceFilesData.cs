/*
 * Lists voice-file rows for a person, a doctor, a DateTime range and a search term through
 * ISqlDataAccess.LoadData on ixmeTroConnectionString.
 */
using WellaNo.DataAccess;
using WellaNo.Models;
using System.Threading.Tasks;
using System.Collections.Generic;
using System;

namespace WellaNo.Data
{
    public class DownloadVoiceFilesData : IDownloadVoiceFiles
    {
        private readonly ISqlDataAccess _db;

        public DownloadVoiceFilesData(ISqlDataAccess db)
        {
            _db = db;
        }

        public Task<IEnumerable<DownloadVoiceFilesModel>> GetDownloadVoiceFiles(int prsnID, int dctrID, DateTime fromDate, DateTime toDate, string searchFile)
        {
            // The name passed is App_AllocatedVoiceFiles, which differs from this class's own
            // name.
            return _db.LoadData<DownloadVoiceFilesModel, dynamic>("App_AllocatedVoiceFiles", new { prsnID, dctrID, fromDate, toDate, searchFile }, "ixmeTroConnectionString");
        }
    }
}
