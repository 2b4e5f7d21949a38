/*
 * Reads admin dashboard rows for a date, month and year by handing App_AdminDashboard, those three
 * values and the ixmeTroConnectionString name to ISqlDataAccess.LoadData.
 */
using WellaNo.DataAccess;
using WellaNo.Models;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace WellaNo.Data
{
    public class AdminDashboardData : IAdminDashboard
    {
        private readonly ISqlDataAccess _db;

        public AdminDashboardData(ISqlDataAccess db)
        {
            _db = db;
        }

        public Task<IEnumerable<AdminDashboardModel>> GetAdminDashboard(string currentDate, int month, int year)
        {
            // currentDate stays a string here, while month and year go on as ints.
            return _db.LoadData<AdminDashboardModel, dynamic>("App_AdminDashboard", new { currentDate, month, year }, "ixmeTroConnectionString");
        }
    }
}
