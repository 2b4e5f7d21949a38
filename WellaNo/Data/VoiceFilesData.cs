/*
 * Lists audio files for one DctrID between two dates via the App_AudioFiles stored procedure.
 */
using WellaNo.DataAccess;
using WellaNo.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WellaNo.Data
{
    public class VoiceFilesData : IVoiceFiles
    {
        private readonly ISqlDataAccess _db;
        public VoiceFilesData(ISqlDataAccess db)
        {
            _db = db;
        }

        /// <summary>
        /// Uses the same parameter set as GetTextFiles, with typed DateTime bounds and a search
        /// string. A failed query yields null.
        /// </summary>
        public Task<IEnumerable<VoiceFilesModel>> GetVoiceFiles(int dctrID, DateTime fromDate, DateTime toDate, string searchFile) =>
    _db.LoadData<VoiceFilesModel, dynamic>("App_AudioFiles", new { DctrID = dctrID, FromDate = fromDate, ToDate = toDate, SearchFile = searchFile }, "ixmeTroConnectionString");

    }
}
