/*
 * Reads client rows filtered by a numeric client type and a search string, by passing App_Clients
 * and ixmeTroConnectionString to ISqlDataAccess.LoadData.
 */
using WellaNo.DataAccess;
using WellaNo.Models;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace WellaNo.Data
{
    public class ClientData : IClientData
    {
        private readonly ISqlDataAccess _db;

        public ClientData(ISqlDataAccess db)
        {
            _db = db;
        }

        public Task<IEnumerable<ClientDataModel>> GetClientData(int clientType, string searchClient)
        {
            // clientType is an int and is passed on as it is.
            return _db.LoadData<ClientDataModel, dynamic>("App_Clients", new { clientType, searchClient }, "ixmeTroConnectionString");
        }
    }
}
