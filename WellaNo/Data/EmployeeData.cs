/*
 * Gathers employee reads and writes behind IEmployeeData, each a single ISqlDataAccess call. Reads
 * go through LoadData, or LoadDataiGuru for the marketting list, and writes go through SaveData.
 * Every call names ixmeTroConnectionString, except GetMarkettingEmployees, which uses its own
 * connection. Most methods return the ISqlDataAccess task directly. Three await it so they can
 * reshape the rows: GetMarkettingEmployeeDetails copies them into a list, and GetUserLogin and
 * GetEmployee keep only the first row.
 */
using WellaNo.DataAccess;
using WellaNo.Models;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System;

namespace WellaNo.Data
{
    public class EmployeeData : IEmployeeData
    {
        private readonly ISqlDataAccess _db;

        public EmployeeData(ISqlDataAccess db)
        {
            _db = db;
        }

        /// <summary>
        /// An empty anonymous object is passed, so no values go with the call.
        /// </summary>
        public Task<IEnumerable<EmployeeModel>> GetEmployees() =>
            _db.LoadData<EmployeeModel, dynamic>("GetEmployees", new { }, "ixmeTroConnectionString");

        public Task<IEnumerable<EmployeeModel>> GetAllEmployees() =>
            _db.LoadData<EmployeeModel, dynamic>("GetAllEmployees", new { }, "ixmeTroConnectionString");


        /// <summary>
        /// Uses LoadDataiGuru against a separate connection string,
        /// ixmeTroMarkettingConnectionString, and maps rows to DoctorUserModel rather than
        /// EmployeeModel.
        /// </summary>
        public Task<IEnumerable<DoctorUserModel>> GetMarkettingEmployees() =>
           _db.LoadDataiGuru<DoctorUserModel, dynamic>("GetMarkettingEmps", new { }, "ixmeTroMarkettingConnectionString");


        /// <summary>
        /// empID and roleID are forwarded under those same property names.
        /// </summary>
        public Task<IEnumerable<EmployeeModel>> GetSalesEmployees(int empID, int roleID) =>
            _db.LoadData<EmployeeModel, dynamic>("GetAllSalesEmployees", new { empID, roleID }, "ixmeTroConnectionString");




        public async Task<IEnumerable<EmployeeModel>> GetMarkettingEmployeeDetails(UserLoginModel parameters)
        {
            // The member-access projection gives the anonymous object properties named UserID and
            // Pwd, taken from the model.
            var results = await _db.LoadData<EmployeeModel, dynamic>("EmpLogin", new { parameters.UserID, parameters.Pwd }, "ixmeTroConnectionString");
            // ToList runs through the sequence once and returns a List, so callers get rows
            // already in memory.
            return results.ToList();

        }

        public async Task<EmployeeModel> GetUserLogin(UserLoginModel userlogin)
        {
            var results = await _db.LoadData<EmployeeModel, dynamic>("App_Login", new { userlogin.UserID, userlogin.Pwd }, "ixmeTroConnectionString");
            // FirstOrDefault yields default (null for a class) when no row comes back, so callers
            // must handle a failed login as null.
            return results.FirstOrDefault();
        }

        /// <summary>
        /// The whole EmployeeModel is passed, so its properties supply the values that SaveData
        /// receives.
        /// </summary>
        public Task InsertEmployee(EmployeeModel employee) =>
            _db.SaveData("App_InsUsr", employee, "ixmeTroConnectionString");

        public async Task<EmployeeModel> GetEmployee(int id)
        {
            // id is named explicitly, but it matches the argument name anyway.
            var results = await _db.LoadData<EmployeeModel, dynamic>("GetEmployee", new { id = id }, "ixmeTroConnectionString");
            return results.FirstOrDefault();
        }


        public Task UpdateEmployee(EmployeeModel employee) =>
           _db.SaveData("updateEmployee", employee, "ixmeTroConnectionString");

        public Task UpdateProfile(ProfileModel profile) =>
            _db.SaveData("UpdateProfile", profile, "ixmeTroConnectionString");

        /// <summary>
        /// Only the id is sent, wrapped in an anonymous object as the reads do.
        /// </summary>
        public Task DeleteEmployee(int id) =>
            _db.SaveData("deleteEmployee", new { id = id }, "ixmeTroConnectionString");

        /// <summary>
        /// The property is spelled roleId, with a lowercase d, unlike the argument roleID.
        /// </summary>
        public Task<IEnumerable<DropdownEmployees>> GetAllDropDownEmployees(int roleID) =>
            _db.LoadData<DropdownEmployees, dynamic>("GetDropDownEmployees", new { roleId = roleID }, "ixmeTroConnectionString");

    }
}
