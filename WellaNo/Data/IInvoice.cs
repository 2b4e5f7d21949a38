/*
 * Declares three async invoice queries that each take a month string and a from/to doctor ID
 * range; GenerateInvoice and GetCurrentMnthInvoice return the same row type.
 */
using WellaNo.Models;
namespace WellaNo.Data
{
    public interface IInvoice
    {
        Task<IEnumerable<InvoiceModel>> GetInvoices(string MonthInvoice, string DctrIDFrom, string DctrIDTo);
        Task<IEnumerable<GenerateInvoiceModel>> GenerateInvoice(string MonthInvoice, string DctrIDFrom, string DctrIDTo);
        Task<IEnumerable<GenerateInvoiceModel>> GetCurrentMnthInvoice(string MonthInvoice, string DctrIDFrom, string DctrIDTo);
    }
}
