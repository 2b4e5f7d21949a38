/*
 * Declares an async query for employee dropdown entries, taking no filter.
 */
using WellaNo.Models;
namespace WellaNo.Data
{
    public interface IEmployeeDropdown
    {
        Task<IEnumerable<EmployeeDropdownModel>> GetEmployeeDrop();
    }
}
