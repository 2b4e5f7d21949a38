/*
 * Fetches the detail lines of one invoice by running App_InvoiceDetailed with its invoice number,
 * via ISqlDataAccess.LoadData.
 */
using WellaNo.DataAccess;
using WellaNo.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WellaNo.Data
{
    public class InvoiceDetailedData:IInvoiceDetailed
    {
        private readonly ISqlDataAccess _db;
        public InvoiceDetailedData(ISqlDataAccess db)
        {
            _db = db;
        }
        /// <summary>
        /// A failed query comes back as null rather than an empty sequence, so check before
        /// enumerating.
        /// </summary>
        public Task<IEnumerable<InvoiceDetailedModel>> GetInvoiceDetailed(string invoiceNo) =>
           _db.LoadData<InvoiceDetailedModel, dynamic>("App_InvoiceDetailed", new { InvoiceNo = invoiceNo }, "ixmeTroConnectionString");

    }
}
