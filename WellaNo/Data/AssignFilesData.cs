/*
 * Looks up assigned-file rows through ISqlDataAccess.LoadData, naming App_AssignFiles and the
 * ixmeTroConnectionString connection.
 */
using WellaNo.DataAccess;
using WellaNo.Models;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace WellaNo.Data
{
    public class AssignFilesData : IAssignFiles
    {
        private readonly ISqlDataAccess _db;

        public AssignFilesData(ISqlDataAccess db)
        {
            _db = db;
        }

        public Task<IEnumerable<AssignFilesModel>> GetAssignedFiles(int prsnID, bool transcription, bool editing, bool allocated, string audioDate, string searchAccount)
        {
            // The three bool flags and the two strings become properties named after the
            // arguments, so a rename here changes what LoadData is given.
            return _db.LoadData<AssignFilesModel, dynamic>("App_AssignFiles", new { prsnID, transcription, editing, allocated, audioDate, searchAccount }, "ixmeTroConnectionString");
        }
    }

}
