/*
 * Loads the employee list for a dropdown by passing App_Employees, an empty parameter object and
 * ixmeTroConnectionString to ISqlDataAccess.LoadData.
 */
using WellaNo.DataAccess;
using WellaNo.Models;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace WellaNo.Data
{
    public class EmployeeDropdownData : IEmployeeDropdown
    {
        private readonly ISqlDataAccess _db;

        public EmployeeDropdownData(ISqlDataAccess db)
        {
            _db = db;
        }

        public Task<IEnumerable<EmployeeDropdownModel>> GetEmployeeDrop()
        {
            // With an empty anonymous object, no filter values are sent with the call.
            return _db.LoadData<EmployeeDropdownModel, dynamic>("App_Employees", new { }, "ixmeTroConnectionString");
        }
    }
}
