/*
 * Lists invoices for one DctrID and one month and year through the App_InvoiceList stored
 * procedure.
 */
using WellaNo.DataAccess;
using WellaNo.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WellaNo.Data
{
    public class InvoiceListData : IInvoiceList
    {
        private readonly ISqlDataAccess _db;
        public InvoiceListData(ISqlDataAccess db)
        {
            _db = db;
        }

        /// <summary>
        /// zeroInvoices is an int passed unchanged as ZeroInvoices. Any filtering based on it
        /// happens inside the procedure. The result is null if the query throws.
        /// </summary>
        public Task<IEnumerable<InvoiceListModel>> GetInvoiceList(int dctrID, int month, int year,int zeroInvoices) =>
            _db.LoadData<InvoiceListModel, dynamic>("App_InvoiceList", new { DctrID = dctrID, Month = month, Year = year,ZeroInvoices = zeroInvoices }, "ixmeTroConnectionString");
    }
}
