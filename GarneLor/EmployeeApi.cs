/*
 * Exposes employee records over HTTP. An extension method registers the routes, and each private
 * handler gets an IEmployeeData service from the request's services, awaits one call on it and
 * turns the outcome into a result. Reads return 200 with the data, writes return 200 with no body,
 * and GetUser returns 404 when nothing comes back. On an exception every handler returns a problem
 * response carrying the message. Most handlers first append a timestamped line naming the function
 * to a fixed log file, but UpdateUser, UpdateProfile and DeleteUser do not.
 */
using System.Text;
using Microsoft.AspNetCore.Authorization;
using WellaNo.Data;
using WellaNo.Models;

namespace GarneLor;

public static class EmployeeApi
{
    /// <summary>
    /// Call this on the built WebApplication during startup; until it runs none of these routes
    /// exist. Handler parameters bind by type: the data service from services, simple values from
    /// the route or the query string, and models from the JSON body.
    /// </summary>
    public static void ConfigureEmployeeApi(this WebApplication app)
    {
        app.MapGet("/Employees", GetUsers);

        app.MapGet("/AllEmployees", GetAllEmployees);

        app.MapGet("/AllDropEmployees", GetAllDropDownEmployees);
        
        
        app.MapGet("/GetMEmployees", GetMarkettingEmps);

        app.MapGet("/GetSalesEmployees", GetSalesEmps);
        
        // The {id} segment binds to GetUser's int id, and a segment that does not parse as an int
        // is rejected before the handler runs.
        app.MapGet("/Users/{id}", GetUser);

        app.MapPost("/AddEmployee", InsertUser);

        app.MapPut("/Users", UpdateUser);
        
        // DeleteUser's id is not in this template, so it is read from the query string, e.g.
        // DELETE /Users?id=7.
        app.MapDelete("/Users", DeleteUser);

        app.MapPost("/UpdateProfile", UpdateProfile);
    }

    /// <summary>
    /// An attribute on the handler method becomes endpoint metadata, so the caller must be
    /// authenticated before the handler body runs; the same holds for every handler marked this
    /// way.
    /// </summary>
    [Authorize]
    private static async Task<IResult> GetUsers(IEmployeeData data)
    {
        try
        {
            var output = await data.GetEmployees();

            return Results.Ok(output);
        }
        catch (Exception ex)
        {
            // Each entry looks like "<local time>:- Func: GetUsers <message>" followed by a
            // newline. Every logging handler writes to the same file with its own function name,
            // and that name is how entries are told apart.
            StringBuilder Strb = new StringBuilder();
            Strb.Append(DateTime.Now.ToString() + ":- ");
            Strb.Append("Func: GetUsers ");
            Strb.AppendLine(ex.Message);
            File.AppendAllText("C:\\AAAMTAPI\\Log\\log.txt", Strb.ToString());
            Strb.Clear();
            // Results.Problem produces a 500 problem-details response whose detail is the
            // exception message.
            return Results.Problem(ex.Message);
        }
    }
    
    /// <summary>
    /// Only users in role "3" or role "4" get through, because the comma separates alternative
    /// roles.
    /// </summary>
    [Authorize(Roles = "3,4")]
    private static async Task<IResult> GetMarkettingEmps(IEmployeeData data)
    {
        try
        {
            var output = await data.GetMarkettingEmployees();

            return Results.Ok(output);
        }
        catch (Exception ex)
        {
            StringBuilder Strb = new StringBuilder();
            Strb.Append(DateTime.Now.ToString() + ":- ");
            Strb.Append("Func: GetMarkettingEmps ");
            Strb.AppendLine(ex.Message);
            File.AppendAllText("C:\\AAAMTAPI\\Log\\log.txt", Strb.ToString());
            Strb.Clear();
            return Results.Problem(ex.Message);
        }
    }
    
    [Authorize]
    private static async Task<IResult> GetSalesEmps(IEmployeeData data, int empID = 0, int roleID = 0)
    {
        try
        {
            var output = await data.GetSalesEmployees(empID,roleID);

            return Results.Ok(output);
        }
        catch (Exception ex)
        {
            StringBuilder Strb = new StringBuilder();
            Strb.Append(DateTime.Now.ToString() + ":- ");
            Strb.Append("Func: GetSalesEmps ");
            Strb.AppendLine(ex.Message);
            File.AppendAllText("C:\\AAAMTAPI\\Log\\log.txt", Strb.ToString());
            Strb.Clear();
            return Results.Problem(ex.Message);
        }
    }
    
 
    [Authorize]
    private static async Task<IResult> GetAllEmployees(IEmployeeData data)
    {
        try
        {
            var output = await data.GetAllEmployees();

            return Results.Ok(output);
        }
        catch (Exception ex)
        {
            StringBuilder Strb = new StringBuilder();
            Strb.Append(DateTime.Now.ToString() + ":- ");
            Strb.Append("Func: GetAllEmployees ");
            Strb.AppendLine(ex.Message);
            File.AppendAllText("C:\\AAAMTAPI\\Log\\log.txt", Strb.ToString());
            Strb.Clear();
            return Results.Problem(ex.Message);
        }
    }
    
    [Authorize]
    private static async Task<IResult> GetAllDropDownEmployees(int roleID, IEmployeeData data)
    {
        try
        {
            var output = await data.GetAllDropDownEmployees(roleID);

            return Results.Ok(output);
        }
        catch (Exception ex)
        {
            StringBuilder Strb = new StringBuilder();
            Strb.Append(DateTime.Now.ToString() + ":- ");
            Strb.Append("Func: GetAllDropDownEmployees ");
            Strb.AppendLine(ex.Message);
            File.AppendAllText("C:\\AAAMTAPI\\Log\\log.txt", Strb.ToString());
            Strb.Clear();
            return Results.Problem(ex.Message);
        }
    }
    
    [Authorize]
    private static async Task<IResult> GetUser(int id, IEmployeeData data)
    {
        try
        {
            var output = await data.GetEmployee(id);

            // A null from GetEmployee is the only not-found signal; an exception still ends in the
            // problem response below.
            if (output == null)
            {
                return Results.NotFound();
            }

            return Results.Ok(output);
        }
        catch (Exception ex)
        {
            StringBuilder Strb = new StringBuilder();
            Strb.Append(DateTime.Now.ToString() + ":- ");
            Strb.Append("Func: GetUser ");
            Strb.AppendLine(ex.Message);
            File.AppendAllText("C:\\AAAMTAPI\\Log\\log.txt", Strb.ToString());
            Strb.Clear();
            return Results.Problem(ex.Message);
        }
    }

    [Authorize]
    private static async Task<IResult> InsertUser(EmployeeModel user, IEmployeeData data)
    {
        try
        {
            // user is bound from the JSON request body, and the caller gets 200 with an empty body
            // rather than anything from the data layer.
            await data.InsertEmployee(user);

            return Results.Ok();
        }
        catch (Exception ex)
        {
            StringBuilder Strb = new StringBuilder();
            Strb.Append(DateTime.Now.ToString() + ":- ");
            Strb.Append("Func: InsertUser ");
            Strb.AppendLine(ex.Message);
            File.AppendAllText("C:\\AAAMTAPI\\Log\\log.txt", Strb.ToString());
            Strb.Clear();
            return Results.Problem(ex.Message);
        }
    }
    
    
    
    [Authorize]
    private static async Task<IResult> UpdateUser(EmployeeModel user, IEmployeeData data)
    {
        try
        {
            await data.UpdateEmployee(user);

            return Results.Ok();
        }
        catch (Exception ex)
        {
            // Unlike the handlers above, this catch writes nothing to the log file.
            return Results.Problem(ex.Message);
        }
    }
    
    [Authorize]
    private static async Task<IResult> UpdateProfile(ProfileModel user, IEmployeeData data)
    {
        try
        {
            await data.UpdateProfile(user);

            return Results.Ok();
        }
        catch (Exception ex)
        {
            return Results.Problem(ex.Message);
        }
    }

    [Authorize]
    private static async Task<IResult> DeleteUser(int id, IEmployeeData data)
    {
        try
        {
            // On success the caller gets 200 with no body; the handler reports nothing about what
            // DeleteEmployee did.
            await data.DeleteEmployee(id);

            return Results.Ok();
        }
        catch (Exception ex)
        {
            return Results.Problem(ex.Message);
        }
    }
}
