/*
 * Dashboard figures for one employee: durations for today and this month are strings, while file
 * and transcription counts are integers.
 */
namespace WellaNo.Models
{
    public class EmployeeDashboardModel
    {
        /// <summary>
        /// Monthly and daily totals are stored independently, and this class does not sum the
        /// per-stage durations into them.
        /// </summary>
        public string ThisMonthTotalDuration { get; set; }
        public string TodaysTotalDuration { get; set; }
        public string TodaysTranscriptionDuration { get; set; }
        public string TodaysEditingDuration { get; set; }
        public string TodaysFormattingDuration { get; set; }
        public int TextFiles { get; set; }
        public int PendingTranscriptions { get; set; }
        public int TranscriptionDone { get; set; }
        public string ThisMonthFormattingDuration { get; set; }
        public string ThisMonthTranscriptionDuration { get; set; }
        public string ThisMonthEditingDuration { get; set; }
    }
}
