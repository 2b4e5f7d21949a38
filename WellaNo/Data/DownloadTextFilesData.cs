/*
 * Lists text-file rows for a person, a doctor, a date range and a search term by passing
 * App_DownloadTextFiles and ixmeTroConnectionString to ISqlDataAccess.LoadData.
 */
using WellaNo.DataAccess;
using WellaNo.Models;
using System.Threading.Tasks;
using System.Collections.Generic;
using System;

namespace WellaNo.Data
{
    public class DownloadTextFilesData : IDownloadTextFiles
    {
        private readonly ISqlDataAccess _db;

        public DownloadTextFilesData(ISqlDataAccess db)
        {
            _db = db;
        }

        public Task<IEnumerable<DownloadTextFilesModel>> GetDownloadTextFiles(int prsnID, int dctrID, DateTime fromDate, DateTime toDate, string searchFile)
        {
            // fromDate and toDate are DateTime values, unlike the string dates in the dashboard
            // classes.
            return _db.LoadData<DownloadTextFilesModel, dynamic>("App_DownloadTextFiles", new { prsnID, dctrID, fromDate, toDate, searchFile }, "ixmeTroConnectionString");
        }
    }
}
