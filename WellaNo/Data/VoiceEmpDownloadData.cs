/*
 * Lists voice-file downloads for one PrsnID using the App_EmpVoiceFileDownload stored procedure.
 */
using WellaNo.DataAccess;
using WellaNo.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WellaNo.Data
{
    public class VoiceEmpDownloadData:IVoiceEmpDownload
    {

        private readonly ISqlDataAccess _db;
        public VoiceEmpDownloadData(ISqlDataAccess db)
        {
            _db = db;
        }
        /// <summary>
        /// Takes the same parameters as GetEmpTextUpload: allocatedDate is sent as a string and
        /// searchFile unchanged. The result is null if the query throws.
        /// </summary>
        public Task<IEnumerable<VoiceEmpDownloadModel>> GetEmpVoiceDownload(int prsnID, string allocatedDate, string searchFile) =>
            _db.LoadData<VoiceEmpDownloadModel, dynamic>("App_EmpVoiceFileDownload", new { PrsnID= prsnID, AllocatedDate= allocatedDate, SearchFile=searchFile }, "ixmeTroConnectionString");
    }
}
