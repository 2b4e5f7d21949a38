/*
 * Declares an async query for a doctor's voice files by date range and search text.
 */
using WellaNo.Models;
using System.Collections.Generic;

namespace WellaNo.Data
{
    public interface IVoiceFiles
    {
        Task<IEnumerable<VoiceFilesModel>> GetVoiceFiles(int DctrID, DateTime FromDate, DateTime ToDate, string SearchFile);
    }
}
