/*
 * Declares an async query for downloadable text files by person, doctor, date range and search
 * text.
 */
using WellaNo.Models;
namespace WellaNo.Data
{
    public interface IDownloadTextFiles
    {
        Task<IEnumerable<DownloadTextFilesModel>> GetDownloadTextFiles(int PrsnID, int DctrID, DateTime FromDate, DateTime ToDate, string SearchFile);
    }
}
