/*
 * Lists text-file uploads for one PrsnID by running App_EmpTextFilesUpload through ISqlDataAccess.
 */
using WellaNo.DataAccess;
using WellaNo.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WellaNo.Data
{
    public class TextEmpUploadData : ITextEmpUpload
    {
        private readonly ISqlDataAccess _db;
        public TextEmpUploadData(ISqlDataAccess db)
        {
            _db = db;
        }
        /// <summary>
        /// allocatedDate travels as a string, so its format must be one the procedure can read.
        /// searchFile goes through unchanged as SearchFile, and the result is null on error.
        /// </summary>
        public  Task<IEnumerable<TextEmpUploadModel>> GetEmpTextUpload(int prsnID, string allocatedDate, string searchFile) =>
            _db.LoadData<TextEmpUploadModel, dynamic>("App_EmpTextFilesUpload", new { PrsnID= prsnID,AllocatedDate = allocatedDate,SearchFile=searchFile }, "ixmeTroConnectionString");

    }
}
