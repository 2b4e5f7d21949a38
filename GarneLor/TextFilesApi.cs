/*
 * Exposes one authenticated GET that forwards a dctrID, a fromDate–toDate pair and a search string
 * from the query to the text-files service. It returns the result as 200, or logs the error and
 * returns a problem response.
 */
using System.Text;
using Microsoft.AspNetCore.Authorization;
using WellaNo.Data;
using WellaNo.Models;

namespace GarneLor;

public static class TextFilesApi
{
    public static void ConfigureTextFilesApi(this WebApplication app)
    {
        // Route matching ignores case, so /TextFiles also reaches this handler.
        app.MapGet("/TextFIles", GetTextFiles);
       
    }
    [Authorize]
    private static async Task<IResult> GetTextFiles(ITextFiles data, int dctrID, DateTime fromDate, DateTime toDate, string searchFile)
    {
        try
        {
            var output = await data.GetTextFiles(dctrID, fromDate, toDate, searchFile);

            return Results.Ok(output);
        }
        catch (Exception ex)
        {
            StringBuilder Strb = new StringBuilder();
            Strb.Append(DateTime.Now.ToString() + ":- ");
            Strb.Append("Func: GetTextFiles ");
            Strb.AppendLine(ex.Message);
            File.AppendAllText("C:\\AAAMTAPI\\Log\\log.txt", Strb.ToString());
            Strb.Clear();
            return Results.Problem(ex.Message);
        }
    }

}
