using WellaNo.Models;
namespace WellaNo.Data
{
    public interface IEmployeeDashboard
    {
        /// <summary>
        /// Dashboard rows for one employee; the method name is spelled this way and callers must
        /// match it.
        /// </summary>
        Task<IEnumerable<EmployeeDashboardModel>> GetEmployeeDhasboard(int PrsnID, int Month, int Year, string CurrentDate);
    }
}
