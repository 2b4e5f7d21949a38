using System.Text;
using Microsoft.AspNetCore.Authorization;
using WellaNo.Data;
using WellaNo.Models;

namespace GarneLor;

public static class EmployeeDashboardApi
{
    public static void ConfigureEmployeeDashboardApi(this WebApplication app)
    {
        app.MapGet("/EmployeeDashboard", GetEmployeeDhasboard);

       
    }
    [Authorize]
    private static async Task<IResult> GetEmployeeDhasboard(IEmployeeDashboard data, int prsnID, int month, int year, string currentDate)
    {
        try
        {
            var output = await data.GetEmployeeDhasboard(prsnID, month, year, currentDate);

            return Results.Ok(output);
        }
        catch (Exception ex)
        {
            StringBuilder Strb = new StringBuilder();
            Strb.Append(DateTime.Now.ToString() + ":- ");
            Strb.Append("Func: GetEmployeeDhasboard ");
            Strb.AppendLine(ex.Message);
            File.AppendAllText("C:\\AAAMTAPI\\Log\\log.txt", Strb.ToString());
            Strb.Clear();
            return Results.Problem(ex.Message);
        }
    }
}
