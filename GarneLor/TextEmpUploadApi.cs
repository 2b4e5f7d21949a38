/*
 * Serves one authenticated GET that passes a person id, an allocated-date string and a file search
 * string from the query to the employee text-upload service. It returns the result as 200 or a
 * logged problem response.
 */
using System.Text;
using Microsoft.AspNetCore.Authorization;
using WellaNo.Data;
using WellaNo.Models;

namespace GarneLor;

public static class TextEmpUploadApi
{
    public static void ConfigureTextEmpUploadApi(this WebApplication app)
    {
        app.MapGet("/TextEmpUpload", GetEmpTextUpload);
    }

    [Authorize]
    private static async Task<IResult> GetEmpTextUpload(ITextEmpUpload data, int prsnID, string allocatedDate, string searchFile)
    {
        try
        {
            var output = await data.GetEmpTextUpload(prsnID, allocatedDate, searchFile);

            return Results.Ok(output);
        }
        catch (Exception ex)
        {

            StringBuilder Strb = new StringBuilder();
            Strb.Append(DateTime.Now.ToString() + ":- ");
            Strb.Append("Func: GetEmpTextUpload ");
            Strb.AppendLine(ex.Message);
            File.AppendAllText("C:\\AAAMTAPI\\Log\\log.txt", Strb.ToString());
            Strb.Clear();
            return Results.Problem(ex.Message);
        }
    }
}
