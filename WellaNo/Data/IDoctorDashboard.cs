/*
 * Declares an async query for a doctor's dashboard rows for one month and year.
 */
using WellaNo.Models;
namespace WellaNo.Data
{
    public interface IDoctorDashboard
    {
        Task<IEnumerable<DoctorDashboardModel>> GetDoctorDashboard(int DctrID, int Month, int Year);
    }
}
