/*
 * Declares the async employee operations: reads of one employee or of lists, dropdown and sales
 * lists filtered by role or employee ID, a login lookup that returns one employee, and insert,
 * update, profile update and delete by ID. Every method returns a Task, so callers must await it
 * to get results or see failures.
 */
using WellaNo.Models;
namespace WellaNo.Data
{
    public interface IEmployeeData
    {
        Task DeleteEmployee(int id);
        Task<EmployeeModel> GetEmployee(int id);
        Task<IEnumerable<EmployeeModel>> GetEmployees();
        Task<IEnumerable<EmployeeModel>> GetAllEmployees();
        Task<IEnumerable<DropdownEmployees>> GetAllDropDownEmployees(int roleID);
        Task<IEnumerable<DoctorUserModel>> GetMarkettingEmployees();
        Task<IEnumerable<EmployeeModel>> GetSalesEmployees(int empID, int roleID);
        Task<IEnumerable<EmployeeModel>> GetMarkettingEmployeeDetails(UserLoginModel parameters);
        Task<EmployeeModel> GetUserLogin(UserLoginModel userlogin);
        Task InsertEmployee(EmployeeModel employee);
        Task UpdateEmployee(EmployeeModel employee);
        Task UpdateProfile(ProfileModel profile);
    }
}
