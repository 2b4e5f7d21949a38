/*
 * Reads dashboard rows for one doctor ID, month and year through ISqlDataAccess.LoadData on
 * ixmeTroConnectionString.
 */
using WellaNo.DataAccess;
using WellaNo.Models;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace WellaNo.Data
{
    public class DoctorDashboardData : IDoctorDashboard
    {
        private readonly ISqlDataAccess _db;

        public DoctorDashboardData(ISqlDataAccess db)
        {
            _db = db;
        }

        public Task<IEnumerable<DoctorDashboardModel>> GetDoctorDashboard(int dctrID, int month, int year)
        {
            // The name passed is App_AccountStats, not a dashboard name, so search for that name
            // when tracing this call.
            return _db.LoadData<DoctorDashboardModel, dynamic>("App_AccountStats", new { dctrID, month, year }, "ixmeTroConnectionString");
        }
    }
}
