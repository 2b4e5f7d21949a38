/*
 * Passes an InsertAppAllocationModel object itself to ISqlDataAccess.SaveData with
 * App_InsertAllocation and ixmeTroConnectionString, and returns that task for the caller to await.
 */
using WellaNo.DataAccess;
using WellaNo.Models;
using System.Threading.Tasks;

namespace WellaNo.Data
{
    public class AppAllocationData : IAppAllocation
    {
        private readonly ISqlDataAccess _db;

        public AppAllocationData(ISqlDataAccess db)
        {
            _db = db;
        }

        public Task InsertAppAllocation(InsertAppAllocationModel allocation)
        {
            return _db.SaveData("App_InsertAllocation", allocation, "ixmeTroConnectionString");
        }
    }
}
