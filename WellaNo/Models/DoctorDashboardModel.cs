/*
 * Dashboard figures split by type: counts are integers and money values are doubles, so amounts
 * carry binary floating-point rounding.
 */
namespace WellaNo.Models
{
    public class DoctorDashboardModel
    {
        public int Dictations { get; set; }
        public int Transcribed { get; set; }
        public int Pending { get; set; }
        public int FileCount { get; set; }
        public int LineCount { get; set; }
        public double PreviousInvcAmount { get; set; }
        public double PreviousPayments { get; set; }
        public double PendingBalance { get; set; }
        public double LatePaymentCharges { get; set; }
        public double CurrentmonthCharges { get; set; }
        /// <summary>
        /// TotalPendingBalance is stored on its own; nothing here computes it from the other
        /// balance properties.
        /// </summary>
        public double TotalPendingBalance { get; set; }
    }
}
