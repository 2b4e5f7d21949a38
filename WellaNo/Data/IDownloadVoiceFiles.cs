/*
 * Declares an async query for downloadable voice files by person, doctor, date range and search
 * text.
 */
using WellaNo.Models;
namespace WellaNo.Data
{
    public interface IDownloadVoiceFiles
    {
        Task<IEnumerable<DownloadVoiceFilesModel>> GetDownloadVoiceFiles(int PrsnID, int DctrID, DateTime FromDate, DateTime ToDate, string SearchFile);
    }
}
