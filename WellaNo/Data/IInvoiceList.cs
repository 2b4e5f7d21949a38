/*
 * Declares an async invoice list query by doctor, month, year and an integer zeroInvoices.
 */
using WellaNo.Models;
namespace WellaNo.Data
{
    public interface IInvoiceList
    {
        Task<IEnumerable<InvoiceListModel>> GetInvoiceList(int DctrID, int Month, int Year, int zeroInvoices);
    }
}
