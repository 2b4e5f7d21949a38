/*
 * Declares the async update of check deposits from one model, returning no result.
 */
using WellaNo.Models;
namespace WellaNo.Data
{
    public interface IUpdateCheckDeposits
    {
        Task UpdateCheckDeposits(UpdateCheckDepositModel checkdeposits);
    }
}
