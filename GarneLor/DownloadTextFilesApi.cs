/*
 * Maps an authorized GET endpoint that filters text files by person, doctor, date range and search
 * text through the injected service. It returns the result as 200 OK, or logs the failure and
 * returns a problem response.
 */
using System.Text;
using Microsoft.AspNetCore.Authorization;
using WellaNo.Data;

namespace GarneLor;
public static class DownloadTextFilesApi
{
    public static void ConfigureDownloadTextFilesApi(this WebApplication app)
    {
        app.MapGet("/DownloadTextFiles", GetTextFiles);
    }

    [Authorize]
    private static async Task<IResult> GetTextFiles(IDownloadTextFiles data, int prsnID, int dctrID, DateTime fromDate, DateTime toDate, string searchFile)
    {
        try
        {
            var res = await data.GetDownloadTextFiles(prsnID, dctrID, fromDate, toDate, searchFile);
            return Results.Ok(res);            
        }
        catch (Exception ex)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(DateTime.Now.ToString() + ":- ");
            sb.Append("Func: DownloadTextFiles ");
            sb.AppendLine(ex.Message);
            File.AppendAllText(@"C:\AAAMTAPI\Log\log.txt", sb.ToString());
            sb.Clear();
            return Results.Problem(ex.Message);
        }
    }
}
