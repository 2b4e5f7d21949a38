/*
 * Exposes ticket reading and writing as two authorized HTTP endpoints over an ITicket service.
 * ConfigureTicketsApi must be called on the app at startup to map the routes. Each handler
 * forwards its bound inputs to ITicket and wraps the outcome in an IResult. Any exception is
 * appended as a timestamped line to a local log file and answered with a problem response.
 */
using WellaNo.Data;
using WellaNo;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using WellaNo.Models;
using System.Text;

namespace GarneLor
{
    public static class TicketsApi
    {
        /// <summary>
        /// GET reads ticketDate and userID from the query string. The POST route /InsrtTickets
        /// binds TicketModel from the JSON body. ITicket comes from the service container in both
        /// handlers.
        /// </summary>
        public static void ConfigureTicketsApi(this WebApplication app)
        {
            app.MapGet("/Tickets", GetTickets);
            app.MapPost("/InsrtTickets", InsertTickets);
        }
        [Authorize]
        private static async Task<IResult> GetTickets(ITicket data, string ticketDate, string userID)
        {
            try
            {
                var results = await data.GetTickets(ticketDate, userID);
                return Results.Ok(results);
            }
            catch (Exception ex)
            {
                StringBuilder line = new StringBuilder();
                line.Append(DateTime.Now.ToString() + ":- ");
                line.Append("Func: GetTickets ");
                line.AppendLine(ex.Message);
                File.AppendAllText(@"C:\AAAMTAPI\Log\log.txt", line.ToString());
                line.Clear();
                return Results.Problem(ex.Message);
            }
        }
        [Authorize]
        private static async Task<IResult> InsertTickets(TicketModel ticket, ITicket data)
        {
            try
            {
                await data.InsertTicket(ticket);
                return Results.Ok();
            }
            catch (Exception ex)
            {
                StringBuilder line = new StringBuilder();
                line.Append(DateTime.Now.ToString() + ":- ");
                line.Append("Func: InsertTickets ");
                line.AppendLine(ex.Message);
                File.AppendAllText(@"C:\AAAMTAPI\Log\log.txt", line.ToString());
                line.Clear();
                return Results.Problem(ex.Message);
            }
        }
    }
}
