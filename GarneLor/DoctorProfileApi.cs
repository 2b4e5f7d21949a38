/*
 * Maps three authorized endpoints over one profile service. Two GETs read a profile from a user ID
 * in the query and a password in a request header, and a PUT passes a JSON body to the password
 * update. Each handler wraps its single service call, so an exception becomes a timestamped line
 * in the shared log file and a problem response carrying the exception message.
 */
using System.Text;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using WellaNo.Data;
using WellaNo.Models;

namespace GarneLor;
public static class DoctorProfileApi
{
    public static void ConfigureDoctorProfileApi(this WebApplication app)
    {
        app.MapGet("/DoctorProfile", GetDoctorProfile);
        app.MapGet("/EmployeeProfile", GetEmployeeProfile);
        app.MapPut("/ChangePwd", UpdatePassword);
    }

    [Authorize]
    private static async Task<IResult> GetDoctorProfile(IDoctorProfile data, string userID, [FromHeader] string pwd)
    {
        try
        {
            var res = await data.GetDoctorProfile(userID, pwd);
            return Results.Ok(res);
        }
        catch (Exception ex)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(DateTime.Now.ToString() + ":- ");
            sb.Append("Func: GetDoctorProfile ");
            sb.AppendLine(ex.Message);
            File.AppendAllText(@"C:\AAAMTAPI\Log\log.txt", sb.ToString());
            sb.Clear();
            return Results.Problem(ex.Message);
        }
    }

    [Authorize]
    private static async Task<IResult> GetEmployeeProfile(IDoctorProfile data, string userID, [FromHeader] string pwd)
    {
        try
        {
            // This calls the same service method as GetDoctorProfile, so the two routes differ
            // only in their path and their log label.
            var res = await data.GetDoctorProfile(userID, pwd);
            return Results.Ok(res);
        }
        catch (Exception ex)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(DateTime.Now.ToString() + ":- ");
            sb.Append("Func: GetEmployeeProfile ");
            sb.AppendLine(ex.Message);
            File.AppendAllText(@"C:\AAAMTAPI\Log\log.txt", sb.ToString());
            sb.Clear();
            return Results.Problem(ex.Message);
        }
    }

    [Authorize]
    private static async Task<IResult> UpdatePassword(ChangePwdModel changePwd, IDoctorProfile data)
    {
        try
        {
            await data.UpdatePassword(changePwd);
            return Results.Ok();
        }
        catch (Exception ex)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(DateTime.Now.ToString() + ":- ");
            sb.Append("Func: UpdatePassword ");
            sb.AppendLine(ex.Message);
            File.AppendAllText(@"C:\AAAMTAPI\Log\log.txt", sb.ToString());
            sb.Clear();
            return Results.Problem(ex.Message);
        }
    }
}
