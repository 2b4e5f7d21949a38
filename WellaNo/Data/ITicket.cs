/*
 * Declares async ticket listing by date and user ID, and async ticket insertion.
 */
using WellaNo.Models;
namespace WellaNo.Data
{
    public interface ITicket
    {
        Task<IEnumerable<TicketModel>> GetTickets(string TicketDate, string UserID);
        Task InsertTicket(TicketModel ticket);
    }
}
