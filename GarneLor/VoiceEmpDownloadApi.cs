/*
 * Maps one authorized GET endpoint that passes prsnID, allocatedDate and searchFile from the query
 * string to IVoiceEmpDownload and returns its result as JSON with status 200.
 */
using WellaNo.Data;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using WellaNo.Models;
using System.Text;

namespace GarneLor
{
    public static class VoiceEmpDownloadApi
    {
        public static void ConfigureVoiceEmpDownloadApi(this WebApplication app)
        {
            app.MapGet("/VoiceEmpDownload", GetEmpVoiceDownload);
        }
        [Authorize]
        private static async Task<IResult> GetEmpVoiceDownload(IVoiceEmpDownload data, int prsnID, string allocatedDate, string searchFile)
        {
            try
            {
                var results = await data.GetEmpVoiceDownload(prsnID, allocatedDate, searchFile);
                return Results.Ok(results);
            }
            catch (Exception ex)
            {
                // On failure a line such as "<local time>:- Func: GetEmpVoiceDownload <message>"
                // is appended to the log, and the same message becomes the detail of a 500 problem
                // response.
                StringBuilder line = new StringBuilder();
                line.Append(DateTime.Now.ToString() + ":- ");
                line.Append("Func: GetEmpVoiceDownload ");
                line.AppendLine(ex.Message);
                File.AppendAllText(@"C:\AAAMTAPI\Log\log.txt", line.ToString());
                line.Clear();
                return Results.Problem(ex.Message);
            }
        }
    }
}
