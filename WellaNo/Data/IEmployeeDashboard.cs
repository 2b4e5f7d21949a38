using WellaNo.Models;
namespace WellaNo.Data
{
    public interface IEmployeeDashboard
    {
        /// <summary>
        /// Dashboard rows for one employee.
        /// </summary>
        Task<IEnumerable<EmployeeDashboardModel>> GetEmployeeDashboard(int PrsnID, int Month, int Year, string CurrentDate);
    }
}
