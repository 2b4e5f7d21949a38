/*
 * Maps one authorized GET endpoint that passes dctrID, a date range and searchFile to IVoiceFiles
 * and returns the result as JSON with status 200. Exceptions are logged and reported like the
 * other endpoints.
 */
using WellaNo.Data;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using WellaNo.Models;
using System.Text;

namespace GarneLor
{
    public static class VoiceFilesApi
    {
        public static void ConfigureVoiceFilesApi(this WebApplication app)
        {
            app.MapGet("/VoiceFIles", GetVoiceFiles);
        }
        [Authorize]
        private static async Task<IResult> GetVoiceFiles(IVoiceFiles data, int dctrID, DateTime fromDate, DateTime toDate, string searchFile)
        {
            try
            {
                // fromDate and toDate must parse as DateTime from the query string. A missing or
                // unparsable value makes binding fail with a 400 before this code runs.
                var results = await data.GetVoiceFiles(dctrID, fromDate, toDate, searchFile);
                return Results.Ok(results);
            }
            catch (Exception ex)
            {
                StringBuilder line = new StringBuilder();
                line.Append(DateTime.Now.ToString() + ":- ");
                line.Append("Func: GetVoiceFiles ");
                line.AppendLine(ex.Message);
                File.AppendAllText(@"C:\AAAMTAPI\Log\log.txt", line.ToString());
                line.Clear();
                return Results.Problem(ex.Message);
            }
        }
    }
}
