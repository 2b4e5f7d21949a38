using WellaNo.Data;
using WellaNo.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Net.Http.Headers;
using System;
using System.Text;

namespace GarneLor
{
    /// <summary>
    /// Maps the assigned-files listing. Every parameter other than data comes from the query
    /// string.
    /// </summary>
    public static class AssignFilesApi
    {
        public static void ConfigureAssignFilesApi(this WebApplication app)
        {
            app.MapGet("/GetAssignedFiles", GetAssignedFiles);
        }

        /// <summary>
        /// Retrieves the list of files that are currently assigned to a user.
        /// </summary>
        /// <param name="data">The IAssignFiles instance.</param>
        /// <param name="prsnID">The person ID.</param>
        /// <param name="transcription">Whether or not to include transcription files.</param>
        /// <param name="editing">Whether or not to include editing files.</param>
        /// <param name="allocated">Whether or not to include allocated files.</param>
        /// <param name="audioDate">The audio date.</param>
        /// <param name="searchAccount">The search account.</param>
        /// <returns>An IResult object.</returns>
        [Authorize] // Attribute to restrict access to this endpoint to authenticated users
        private static async Task<IResult> GetAssignedFiles(IAssignFiles data,
            int prsnID, bool transcription, bool editing, bool allocated, string? audioDate, string? searchAccount)
        {
            try
            {
                // audioDate and searchAccount are nullable, so they may be omitted and reach the
                // data layer as null. prsnID and the three flags are required, and a missing or
                // unparseable one yields 400 before this runs.
                var response = await data.GetAssignedFiles(prsnID, transcription, editing, allocated, audioDate, searchAccount);
                return Results.Ok(response);
            }
            catch (Exception ex)
            {
                var errorLog = new StringBuilder();
                errorLog.Append(DateTime.Now.ToString() + ":- ");
                errorLog.Append("Func: GetAssignedFiles ");
                errorLog.AppendLine(ex.Message);
                File.AppendAllText("C:\\AAAMTAPI\\Log\\log.txt", errorLog.ToString());
                errorLog.Clear();

                // Failures surface as status 500 carrying the exception message.
                return Results.Problem(ex.Message);
            }
        }
    }
}
