/*
 * Registers one authenticated GET that takes no request values, fetches the employee dropdown list
 * from the service and returns it as 200. Failures are appended to the shared log file and
 * returned as a problem response.
 */
using System.Text;
using Microsoft.AspNetCore.Authorization;
using WellaNo.Data;
using WellaNo.Models;

namespace GarneLor;

public static class EmployeeDropdownApi
{
    public static void ConfigureEmployeeDropApi(this WebApplication app)
    {
        app.MapGet("/GetEmployeeDrop", GetEmployeeDrop); 

       
    }
    [Authorize]
    private static async Task<IResult> GetEmployeeDrop(IEmployeeDropdown data)
    {
        try
        {
            // Nothing from the request reaches this call, so every authenticated caller gets the
            // same list.
            var output = await data.GetEmployeeDrop();

            return Results.Ok(output);
        }
        catch (Exception ex)
        {
            StringBuilder Strb = new StringBuilder();
            Strb.Append(DateTime.Now.ToString() + ":- ");
            Strb.Append("Func: GetEmployeeDrop ");
            Strb.AppendLine(ex.Message);
            File.AppendAllText("C:\\AAAMTAPI\\Log\\log.txt", Strb.ToString());
            Strb.Clear();
            return Results.Problem(ex.Message);
        }
    }
    
     
}
