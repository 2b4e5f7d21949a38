/*
 * Serves one doctor's dashboard for a given month and year through an authorized GET, delegating
 * the lookup to the injected dashboard service and turning any exception into a logged problem
 * response.
 */
using System.Text;
using Microsoft.AspNetCore.Authorization;
using WellaNo.Data;

namespace GarneLor;
public static class DoctorDashboardApi
{
    public static void ConfigureDoctorDashboardApi(this WebApplication app)
    {
        app.MapGet("/DoctorDashboard", GetDoctorDashboard);
    }

    [Authorize]
    private static async Task<IResult> GetDoctorDashboard(IDoctorDashboard data, int dctrID, int month, int year)
    {
        try
        {
            var res = await data.GetDoctorDashboard(dctrID, month, year);
            return Results.Ok(res);            
        }
        catch (Exception ex)
        {
            StringBuilder sb = new StringBuilder();
            // DateTime.Now.ToString() formats with the server's current culture, so the date
            // layout of log lines depends on machine settings.
            sb.Append(DateTime.Now.ToString() + ":- ");
            sb.Append("Func: GetDoctorDashboard ");
            sb.AppendLine(ex.Message);
            File.AppendAllText(@"C:\AAAMTAPI\Log\log.txt", sb.ToString());
            sb.Clear();
            return Results.Problem(ex.Message);
        }
    }
}
