/*
 * Declares an async query for voice file status rows by person, start date and search text.
 */
using WellaNo.Models;
using System.Collections.Generic;

namespace WellaNo.Data
{
    public interface IAdminVoiceFileStatus
    {
        Task<IEnumerable<AdminVoiceFileStatusModel>> GetAdminVoiceStatus(int prsnID, string startDate, string searchFile);
    }
}
