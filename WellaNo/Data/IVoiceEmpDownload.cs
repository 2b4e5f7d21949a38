/*
 * Declares an async query for employee voice downloads by person, allocated date and search text.
 */
using WellaNo.Models;

namespace WellaNo.Data
{
    public interface IVoiceEmpDownload
    {
        Task<IEnumerable<VoiceEmpDownloadModel>> GetEmpVoiceDownload(int PrsnID, string AllocatedDate, string SearchFile);
    }
}
