/*
 * Lists text files for one DctrID between two dates using the App_TextFiles stored procedure.
 */
using WellaNo.DataAccess;
using WellaNo.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WellaNo.Data
{
    public class TextFilesData : ITextFiles
    {
        private readonly ISqlDataAccess _db;
        public TextFilesData(ISqlDataAccess db)
        {
            _db = db;
        }

        /// <summary>
        /// The dates are DateTime values, so Dapper sends them as typed date parameters rather than
        /// strings. The result is null if the query throws.
        /// </summary>
        public Task<IEnumerable<TextFilesModel>> GetTextFiles(int dctrID, DateTime fromDate, DateTime toDate, string searchFile) =>
            _db.LoadData<TextFilesModel, dynamic>("App_TextFiles", new { DctrID = dctrID, FromDate = fromDate, ToDate = toDate, SearchFile = searchFile }, "ixmeTroConnectionString");
    }
}
