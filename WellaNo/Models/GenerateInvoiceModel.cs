/*
 * Carries invoice-run inputs and results: a month and a DctrID range as strings, an integer
 * invoice count, and money amounts and the generated flag as strings.
 */
namespace WellaNo.Models
{
    public class GenerateInvoiceModel
    {
        public string MonthInvoice { get; set; }
        public string DctrIDFrom { get; set; }
        public string DctrIDTo { get; set; }
        public int TotalInvoices { get; set; }
        public string CurrentMonthCharges { get; set; }
        public string AmountPaid { get; set; }
        public string BalanceAmount { get; set; }
        public string IsInvoiceGenerated { get; set; }
    }
}
