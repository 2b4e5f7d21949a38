/*
 * Declares an async query for detailed invoice rows by invoice number.
 */
using WellaNo.Models;
namespace WellaNo.Data
{
    public interface IInvoiceDetailed
    {
        Task<IEnumerable<InvoiceDetailedModel>> GetInvoiceDetailed(string InvoiceNo);
    }
}
