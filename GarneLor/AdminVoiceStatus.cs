using WellaNo.Data;
using WellaNo.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Net.Http.Headers;
using System;
using System.Text;

namespace GarneLor
{
    /// <summary>
    /// Maps the voice-status lookup. prsnID, startDate and searchFile are read from the query
    /// string by name.
    /// </summary>
    public static class AdminVoiceStatus
    {
        /// <summary>
        /// Configures the application to use the AdminVoiceStatus Api.
        /// This maps a GET request on the /GetAdminVoiceStatus route
        /// which returns a collection of voice file status objects.
        /// </summary>
        /// <param name="app">The WebApplication instance</param>
        public static void ConfigureAdminVoiceStatusApi(this WebApplication app)
        {
            app.MapGet("/GetAdminVoiceStatus", GetAdminVoiceStatus);
        }

        /// <summary>
        /// Retrieves the admin voice status based on the given person ID, start date, and search file.
        /// </summary>
        /// <param name="data">The IAdminVoiceFileStatus instance.</param>
        /// <param name="prsnID">The person ID.</param>
        /// <param name="startDate">The start date.</param>
        /// <param name="searchFile">The search file.</param>
        /// <returns>An IResult object.</returns>
        [Authorize] // Attribute to restrict access to this endpoint to authenticated users
        private static async Task<IResult> GetAdminVoiceStatus(IAdminVoiceFileStatus data, int prsnID, string startDate, string searchFile)
        {
            try
            {
                var response = await data.GetAdminVoiceStatus(prsnID, startDate, searchFile);
                return Results.Ok(response);
            }
            catch (Exception ex)
            {
                var errorLog = new StringBuilder();
                // DateTime.Now gives server local time, formatted by the current culture.
                errorLog.Append(DateTime.Now.ToString() + ":- ");
                errorLog.Append("Func: GetAdminVoiceStatus ");
                errorLog.AppendLine(ex.Message);
                // AppendAllText creates log.txt when it is absent but not its folder. If this
                // write throws, that exception escapes the catch and the Problem reply below is
                // not sent.
                File.AppendAllText("C:\\AAAMTAPI\\Log\\log.txt", errorLog.ToString());
                errorLog.Clear();

                return Results.Problem(ex.Message);
            }
        }
    }
}
