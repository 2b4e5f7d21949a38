/*
 * Wraps three invoice stored procedures that all take the same month plus a DctrIDFrom–DctrIDTo
 * range and read rows through ISqlDataAccess.LoadData on ixmeTroConnectionString. LoadData logs
 * and swallows query errors, so every method here resolves to null when its procedure fails.
 */
using WellaNo.DataAccess;
using WellaNo.Models;
using Dapper;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WellaNo.Data
{
    public class InvoiceData:IInvoice
    {
        private readonly ISqlDataAccess _db;
        public InvoiceData(ISqlDataAccess db)
        {
            _db = db;
        }
        public Task<IEnumerable<InvoiceModel>> GetInvoices(string monthInvoice,string dctrIDFrom,string dctrIDTo) =>
            _db.LoadData<InvoiceModel, dynamic>("App_InvoicePrint", new { MonthInvoice = monthInvoice , DctrIDFrom= dctrIDFrom ,DctrIDTo = dctrIDTo }, "ixmeTroConnectionString");
        /// <summary>
        /// Runs Generate_Invoice and maps its result rows to GenerateInvoiceModel, the same row
        /// shape that GetCurrentMnthInvoice returns.
        /// </summary>
        public  Task<IEnumerable<GenerateInvoiceModel>> GenerateInvoice(string monthInvoice,string dctrIDFrom,string dctrIDTo) =>
            _db.LoadData<GenerateInvoiceModel, dynamic>("Generate_Invoice", new { MonthInvoice = monthInvoice, DctrIDFrom = dctrIDFrom, DctrIDTo = dctrIDTo }, "ixmeTroConnectionString");

        /// <summary>
        /// Takes the same three parameters as GenerateInvoice but calls App_GenerateInvoiceReport.
        /// It reads that procedure's rows into GenerateInvoiceModel as well.
        /// </summary>
        public Task<IEnumerable<GenerateInvoiceModel>> GetCurrentMnthInvoice(string monthInvoice, string dctrIDFrom, string dctrIDTo) =>
            _db.LoadData<GenerateInvoiceModel, dynamic>("App_GenerateInvoiceReport", new { MonthInvoice = monthInvoice, DctrIDFrom = dctrIDFrom, DctrIDTo = dctrIDTo }, "ixmeTroConnectionString");

    }
}
