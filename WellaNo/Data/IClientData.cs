/*
 * Declares an async query for client rows by client type and search text.
 */
using WellaNo.Models;
namespace WellaNo.Data
{
    public interface IClientData
    {
        Task<IEnumerable<ClientDataModel>> GetClientData(int ClientType, string searchClient);
    }
}
