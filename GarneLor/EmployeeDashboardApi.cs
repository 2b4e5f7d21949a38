/*
 * Serves one authenticated GET that forwards a person id, a month, a year and a current-date
 * string from the query to the dashboard service. It returns the result as 200, or a logged
 * problem response on failure.
 */
using System.Text;
using Microsoft.AspNetCore.Authorization;
using WellaNo.Data;
using WellaNo.Models;

namespace GarneLor;

public static class EmployeeDashboardApi
{
    public static void ConfigureEmployeeDashboardApi(this WebApplication app)
    {
        app.MapGet("/EmployeeDashboard", GetEmployeeDashboard);

       
    }
    [Authorize]
    private static async Task<IResult> GetEmployeeDashboard(IEmployeeDashboard data, int prsnID, int month, int year, string currentDate)
    {
        try
        {
            var output = await data.GetEmployeeDashboard(prsnID, month, year, currentDate);

            return Results.Ok(output);
        }
        catch (Exception ex)
        {
            StringBuilder Strb = new StringBuilder();
            Strb.Append(DateTime.Now.ToString() + ":- ");
            Strb.Append("Func: GetEmployeeDashboard ");
            Strb.AppendLine(ex.Message);
            File.AppendAllText("C:\\AAAMTAPI\\Log\\log.txt", Strb.ToString());
            Strb.Clear();
            return Results.Problem(ex.Message);
        }
    }
}
