/*
 * Typed invoice record: TextFiles and TotalLines are integers, every charge, payment and balance
 * is a double, and identifiers, addresses, dates and comments are strings. Doubles use binary
 * floating point, so sums of cents can show tiny rounding errors.
 */
namespace WellaNo.Models
{
    public class InvoiceModel
    {
        public string InvoiceNo { get; set; }
        public string InvoicePeriod { get; set; }
        public string GroupAccountNo { get; set; }
        public string AccountNo { get; set; }
        public string DoctorName { get; set; }
        public string BillingAddress1 { get; set; }
        public string BillingAddress2 { get; set; }
        public int TextFiles { get; set; }
        public int TotalLines { get; set; }
        public double LinesCost { get; set; }
        /// <summary>
        /// StatFIleCost and OtherCHarges differ in casing from InvoiceDetailedModel's StatFileCost
        /// and OtherCharges, so case-sensitive name mapping between the two will not match them.
        /// </summary>
        public double StatFIleCost { get; set; }
        public double FaxFileCost { get; set; }
        public double PerFileCost { get; set; }
        public double PerDictationCost { get; set; }
        public double OtherCHarges { get; set; }
        public double Discounts { get; set; }
        public double PreviousInvcAmount { get; set; }
        public double PreviousPayments { get; set; }
        public double PendingBalance { get; set; }
        public double LatePaymentCharges { get; set; }
        public double CurrentMonthCharges { get; set; }
        public double CurrentMnthCharges { get; set; }
        public string InvoiceDate { get; set; }
        public string InvoiceGenDate { get; set; }
        public string Comments { get; set; }
    }
}
