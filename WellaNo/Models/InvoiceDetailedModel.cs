/*
 * String-only twin of InvoiceModel: every count, cost and balance is text, so values arrive
 * preformatted and no arithmetic can be done on them without parsing. It also carries billing
 * address lines, dates and comments.
 */
namespace WellaNo.Models
{
    public class InvoiceDetailedModel
    {
        public string InvoiceNo { get; set; }
        public string InvoicePeriod { get; set; }
        public string GroupAccountNo { get; set; }
        public string AccountNo { get; set; }
        public string DoctorName { get; set; }
        public string BillingAddress1 { get; set; }
        public string BillingAddress2 { get; set; }
        public string TextFiles { get; set; }
        public string TotalLines { get; set; }
        public string LinesCost { get; set; }
        public string StatFileCost { get; set; }
        public string FaxFileCost { get; set; }
        public string PerFileCost { get; set; }
        public string PerDictationCost { get; set; }
        public string OtherCharges { get; set; }
        public string Discounts { get; set; }
        public string PreviousInvcAmount { get; set; }
        public string PreviousPayments { get; set; }
        public string PendingBalance { get; set; }
        public string LatePaymentCharges { get; set; }
        /// <summary>
        /// CurrentMonthCharges and CurrentMnthCharges are two distinct properties; setting one
        /// leaves the other unchanged.
        /// </summary>
        public string CurrentMonthCharges { get; set; }
        public string CurrentMnthCharges { get; set; }
        public string InvoiceDate { get; set; }
        /// <summary>
        /// InvoiceDate and InvoiceGenDate are separate strings, and no date format is enforced on
        /// either.
        /// </summary>
        public string InvoiceGenDate { get; set; }
        public string Comments { get; set; }
    }
}
