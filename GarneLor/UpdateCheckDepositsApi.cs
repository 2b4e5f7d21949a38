/*
 * Maps one authorized POST endpoint that hands a check-deposit update model, read from the request
 * body, to IUpdateCheckDeposits. Success returns an empty 200 response. Any exception is appended
 * as one timestamped line to a local log file and returned as a problem response.
 */
namespace GarneLor
{
    using Microsoft.AspNetCore.Authorization;
    using WellaNo.Data;
    using WellaNo.Models;
    using System.Net.Http;
    using System.Text;
    public static class UpdateCheckDepositsApi
    {
        public static void ConfigureCheckDepositsApi(this WebApplication app)
        {
            app.MapPost("/UpdateChecks", UpdateCheckDeposits);
        }
        [Authorize]
        private static async Task<IResult> UpdateCheckDeposits(UpdateCheckDepositModel checkdeposits,
            IUpdateCheckDeposits data)
        {
            try
            {
                await data.UpdateCheckDeposits(checkdeposits);
                return Results.Ok();
            }
            catch (Exception ex)
            {
                StringBuilder line = new StringBuilder();
                line.Append(DateTime.Now.ToString() + ":- ");
                // The log tag is the route name rather than the method name, so search the log for
                // UpdateChecks.
                line.Append("Func: UpdateChecks ");
                line.AppendLine(ex.Message);
                File.AppendAllText(@"C:\AAAMTAPI\Log\log.txt", line.ToString());
                line.Clear();
                return Results.Problem(ex.Message);
            }
        }
    }
}
