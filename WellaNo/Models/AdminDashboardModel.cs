/*
 * Carries five dashboard figures, all typed as strings, so any number formatting happens wherever
 * the object is filled.
 */
namespace WellaNo.Models
{
    public class AdminDashboardModel
    {
        public string Dictations { get; set; }
        public string TranscriptionDone { get; set; }
        public string TranscriptionPending { get; set; }
        public string FileCount { get; set; }
        public string TotalDuration { get; set; }

    }
}
