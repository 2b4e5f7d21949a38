/*
 * Fetches voice file status rows for one person, a start date and a search term by passing
 * App_AdminVoiceFileStatus and ixmeTroConnectionString to ISqlDataAccess.LoadData.
 */
using WellaNo.DataAccess;
using WellaNo.Models;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace WellaNo.Data
{
    public class AdminVoiceFileStatusData : IAdminVoiceFileStatus
    {
        private readonly ISqlDataAccess _db;

        public AdminVoiceFileStatusData(ISqlDataAccess db)
        {
            _db = db;
        }

        public Task<IEnumerable<AdminVoiceFileStatusModel>> GetAdminVoiceStatus(int prsnID, string startDate, string searchFile)
        {
            // The properties take the argument names, so renaming an argument renames what
            // LoadData receives.
            return _db.LoadData<AdminVoiceFileStatusModel, dynamic>("App_AdminVoiceFileStatus", new { prsnID, startDate, searchFile }, "ixmeTroConnectionString");
        }
    }
}
