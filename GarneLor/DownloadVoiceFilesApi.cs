/*
 * Maps an authorized GET endpoint for voice files that passes person, doctor, date range and
 * search text to the voice file service. It returns the service result as 200 OK, or appends the
 * error to the log file and returns a problem response.
 */
using System.Text;
using Microsoft.AspNetCore.Authorization;
using WellaNo.Data;

namespace GarneLor;
public static class DownloadVoiceFilesApi
{
    public static void ConfigureDownloadVoiceFilesApi(this WebApplication app)
    {
        app.MapGet("/DownloadVoiceFiles", GetVoiceFiles);
    }

    [Authorize]
    private static async Task<IResult> GetVoiceFiles(IDownloadVoiceFiles data, int prsnID, int dctrID, DateTime fromDate, DateTime toDate, string searchFile)
    {
        try
        {
            var res = await data.GetDownloadVoiceFiles(prsnID, dctrID, fromDate, toDate, searchFile);
            return Results.Ok(res);
        }
        catch (Exception ex)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(DateTime.Now.ToString() + ":- ");
            sb.Append("Func: DownloadVoiceFiles ");
            sb.AppendLine(ex.Message);
            // If this append throws, for example because the log directory does not exist, that
            // exception leaves the handler and the problem response below is never returned.
            File.AppendAllText(@"C:\AAAMTAPI\Log\log.txt", sb.ToString());
            sb.Clear();
            return Results.Problem(ex.Message);
        }
    }
}
