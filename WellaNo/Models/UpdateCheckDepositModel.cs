/*
 * Records a payment made against an invoice.
 */
namespace WellaNo.Models
{
    public class UpdateCheckDepositModel
    {
        public int ID { get; set; }
        public string InvoiceNo { get; set; }
        public string AccountNo { get; set; }
        public string Dctrname { get; set; }
        /// <summary>
        /// InvoiceAmount and AmountPaid are nullable, so null means no amount was given, which is
        /// distinct from 0.
        /// </summary>
        public double? InvoiceAmount { get; set; }
        public double? AmountPaid { get; set; }
        public string PaymentMethod { get; set; }
        public string CheckNumber { get; set; }
        public string InvoiceDate { get; set; }
    }
}
