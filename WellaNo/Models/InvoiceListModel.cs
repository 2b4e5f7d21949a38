/*
 * Summary row for an invoice list: identifiers, doctor name, date, the month's total charges and
 * the paid amount, all as strings.
 */
namespace WellaNo.Models
{
    public class InvoiceListModel
    {
        public string InvoiceNo { get; set; }
        public string InvoicePeriod { get; set; }
        public string GroupAccountNo { get; set; }
        public string AccountNo { get; set; }
        public string DoctorName { get; set; }
        public string InvoiceDate { get; set; }
        public string CurrentMnthTotalCharges { get; set; }
        public string AmountPaid { get; set; }
    }
}
