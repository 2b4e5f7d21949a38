/*
 * Declares an async query for a doctor's text files by date range and search text.
 */
using WellaNo.Models;

namespace WellaNo.Data
{
    public interface ITextFiles
    {
        Task<IEnumerable<TextFilesModel>> GetTextFiles(int DctrID, DateTime FromDate, DateTime ToDate, string SearchFile);
    }
}
