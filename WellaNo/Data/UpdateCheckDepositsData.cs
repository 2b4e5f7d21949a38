/*
 * Stores check-deposit data by handing an UpdateCheckDepositModel to the Insert_ChkDpts stored
 * procedure.
 */
using WellaNo.DataAccess;
using WellaNo.Models;
using Dapper;
using System.Threading.Tasks;

namespace WellaNo.Data
{
    public class UpdateCheckDepositsData:IUpdateCheckDeposits
    {
        private readonly ISqlDataAccess _db;
        public UpdateCheckDepositsData(ISqlDataAccess db)
        {
            _db = db;
        }
        /// <summary>
        /// Errors are caught neither here nor in SaveData, so they reach the caller through the
        /// task.
        /// </summary>
        public Task UpdateCheckDeposits(UpdateCheckDepositModel checkdeposits) =>
             _db.SaveData("Insert_ChkDpts", checkdeposits, "ixmeTroConnectionString");
    }
}
