/*
 * Declares the async insert of one app allocation record, returning no result.
 */
using WellaNo.Models;
namespace WellaNo.Data
{
    public interface IAppAllocation
    {
        Task InsertAppAllocation(InsertAppAllocationModel allocation);
    }
}
