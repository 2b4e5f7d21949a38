/*
 * Declares the async lookup of admin dashboard rows for a date, month and year.
 */
using WellaNo.Models;

namespace WellaNo.Data
{
    public interface IAdminDashboard
    {
        Task<IEnumerable<AdminDashboardModel>> GetAdminDashboard(string CurrentDate, int month, int year);
    }
}
