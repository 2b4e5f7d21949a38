/*
 * Reads dashboard rows for one employee by person ID, month, year and a date string, through
 * ISqlDataAccess.LoadData on ixmeTroConnectionString.
 */
using WellaNo.DataAccess;
using WellaNo.Models;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace WellaNo.Data
{
    public class EmployeeDashboardData : IEmployeeDashboard
    {
        private readonly ISqlDataAccess _db;

        public EmployeeDashboardData(ISqlDataAccess db)
        {
            _db = db;
        }

        public Task<IEnumerable<EmployeeDashboardModel>> GetEmployeeDashboard(int prsnID, int month, int year, string currentDate)
        {
            // The order of properties follows the argument order: prsnID, month, year,
            // currentDate.
            return _db.LoadData<EmployeeDashboardModel, dynamic>("App_EmpDashboard", new { prsnID, month, year, currentDate }, "ixmeTroConnectionString");
        }
    }
}
