/*
 * Reads and inserts support tickets through two stored procedures on the ixmeTroConnectionString
 * connection.
 */
using WellaNo.DataAccess;
using WellaNo.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WellaNo.Data
{
    public class TicketData:ITicket
    {
        private readonly ISqlDataAccess _db;
        public TicketData(ISqlDataAccess db)
        {
            _db = db;
        }
        /// <summary>
        /// Both filters are passed as strings. A failed read returns null via LoadData.
        /// </summary>
        public Task<IEnumerable<TicketModel>> GetTickets(string ticketDate,string userID) =>
            _db.LoadData<TicketModel, dynamic>("App_SupportTickets", new { TicketDate = ticketDate, UserID= userID }, "ixmeTroConnectionString");


        /// <summary>
        /// The whole TicketModel is the parameter object, so its properties become procedure
        /// parameters by name. SaveData catches nothing, so a failed insert faults the returned
        /// task.
        /// </summary>
        public Task InsertTicket(TicketModel ticket) =>
           _db.SaveData("App_InsertTicket", ticket, "ixmeTroConnectionString");
    }
}
