/*
 * Makes two ISqlDataAccess calls on ixmeTroConnectionString: a LoadData of App_Login with a user
 * ID and password, and a SaveData that passes a ChangePwdModel to Change_Pwd.
 */
using WellaNo.DataAccess;
using WellaNo.Models;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace WellaNo.Data
{
    public class DoctorProfileData : IDoctorProfile
    {
        private readonly ISqlDataAccess _db;

        public DoctorProfileData(ISqlDataAccess db)
        {
            _db = db;
        }

        public Task<IEnumerable<DoctorProfileModel>> GetDoctorProfile(string userID, string pwd)
        {
            // EmployeeData.GetUserLogin also calls App_Login, but its properties are named UserID
            // and Pwd, not userID and pwd.
            return _db.LoadData<DoctorProfileModel, dynamic>("App_Login", new { userID, pwd }, "ixmeTroConnectionString");
        }

        public Task UpdatePassword(ChangePwdModel changePwd)
        {
            return _db.SaveData("Change_Pwd", changePwd, "ixmeTroConnectionString");
        }
    }
}
