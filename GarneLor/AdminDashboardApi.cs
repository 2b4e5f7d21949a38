using WellaNo.Data;
using WellaNo.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Net.Http.Headers;
using System;
using System.Text;

namespace GarneLor
{
    /// <summary>
    /// Registers the dashboard route. Month and year are int query values, so a missing or
    /// non-numeric one is rejected with 400 before this code runs.
    /// </summary>
    public static class AdminDashboardApi
    {
        /// <summary>
        /// Configures the application to use the AdminDashboard API.
        /// </summary>
        /// <remarks>
        /// This method adds a GET endpoint to the application that can be accessed via the "/AdminDashboard" route.
        /// The endpoint is configured to use the GetAdminDashboard method to process requests.
        /// </remarks>
        /// <param name="app">The WebApplication instance.</param>
        public static void ConfigureAdminDashboardApi(this WebApplication app)
        {
            app.MapGet("/AdminDashboard", GetAdminDashboard);
        }

        /// <summary>
        /// Retrieves the admin dashboard based on the given current date, month and year.
        /// </summary>
        /// <param name="data">The IAdminDashboard instance.</param>
        /// <param name="currentDate">The current date.</param>
        /// <param name="month">The month.</param>
        /// <param name="year">The year.</param>
        /// <returns>An IResult object.</returns>
        [Authorize] // Attribute to restrict access to this endpoint to authenticated users
        private static async Task<IResult> GetAdminDashboard(IAdminDashboard data, string currentDate, int month, int year)
        {
            try
            {
                // Awaited inside the try so a failing data call reaches the catch instead of
                // escaping the handler.
                var response = await data.GetAdminDashboard(currentDate, month, year);
                return Results.Ok(response);
            }
            catch (Exception ex)
            {
                var errorLog = new StringBuilder();
                errorLog.Append(DateTime.Now.ToString() + ":- ");
                errorLog.Append("Func: GetAdminDashboard ");
                errorLog.AppendLine(ex.Message);
                File.AppendAllText("C:\\AAAMTAPI\\Log\\log.txt", errorLog.ToString());
                errorLog.Clear();

                // Replies with status 500 and the exception message as the problem detail.
                return Results.Problem(ex.Message);
            }
        }
    }
}
