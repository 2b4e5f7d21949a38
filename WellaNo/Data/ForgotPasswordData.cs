/*
 * Looks up forgot-password records by running the App_ForgotPwd stored procedure through the
 * shared ISqlDataAccess, with the ID and email as named parameters.
 */
using WellaNo.DataAccess;
using WellaNo.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WellaNo.Data
{
    public class ForgotPasswordData:IForgotPassword
    {
        private readonly ISqlDataAccess _db;
        public ForgotPasswordData(ISqlDataAccess db)
        {
            _db = db;
        }

        /// <summary>
        /// The anonymous object takes its property names from the arguments, so the parameters are
        /// dctrID and email. A failed query gives null.
        /// </summary>
        public Task<IEnumerable<ForgotPasswordModel>> GetForgotPassword(string dctrID, string email) =>
           _db.LoadData<ForgotPasswordModel, dynamic>("App_ForgotPwd", new { dctrID,email }, "ixmeTroConnectionString");
    }
}
