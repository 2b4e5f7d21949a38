using WellaNo.Data;
using WellaNo.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Net.Http.Headers;
using System;
using System.Text;

namespace GarneLor
{
    /// <summary>
    /// Maps the allocation insert as a POST. The model is read from the JSON request body and
    /// IAppAllocation from registered services.
    /// </summary>
    public static class AppAllocationApi
    {
        public static void ConfigureAllocationApi(this WebApplication app)
        {
            app.MapPost("/AppAllocation", InsertAppAllocation);
        }

        /// <summary>
        /// Inserts a new AppAllocation into the database.
        /// </summary>
        /// <param name="allocation">The InsertAppAllocationModel object containing the data to insert.</param>
        /// <param name="data">The IAppAllocation instance.</param>
        /// <returns>An IResult object indicating the success or failure of the operation.</returns>
        [Authorize] // Attribute to restrict access to this endpoint to authenticated users
        private static async Task<IResult> InsertAppAllocation(InsertAppAllocationModel allocation, IAppAllocation data)
        {
            try
            {
                // Awaited so a failed insert is caught below and reported as a problem.
                await data.InsertAppAllocation(allocation);
                // Success is a bare 200 with an empty body.
                return Results.Ok();
            }
            catch (Exception ex)
            {
                var errorLog = new StringBuilder();
                errorLog.Append(DateTime.Now.ToString() + ":- ");
                errorLog.Append("Func: InsertAppAllocation ");
                errorLog.AppendLine(ex.Message);
                File.AppendAllText("C:\\AAAMTAPI\\Log\\log.txt", errorLog.ToString());
                errorLog.Clear();

                return Results.Problem(ex.Message);
            }
        }
    }
}
