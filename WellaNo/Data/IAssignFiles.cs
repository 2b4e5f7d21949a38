/*
 * Declares an async query for assigned files, filtered by person, three flags, audio date and
 * account search text.
 */
using WellaNo.Models;
namespace WellaNo.Data
{
    public interface IAssignFiles
    {
        Task<IEnumerable<AssignFilesModel>> GetAssignedFiles(int prsnID, bool transcription, bool editing, bool allocated, string audioDate, string searchAccount);
    }
}
