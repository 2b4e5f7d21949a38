/*
 * Reads the rows used for PDF output from the GetEmployees stored procedure, which is called
 * without parameters.
 */
using WellaNo.DataAccess;
using WellaNo.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WellaNo.Data
{
    public class PdfData : IPdfData
    {
        private readonly ISqlDataAccess _db;
        public PdfData(ISqlDataAccess db)
        {
            _db = db;
        }

        /// <summary>
        /// The empty anonymous object sends no parameters. Errors surface as a null result from
        /// LoadData.
        /// </summary>
        public Task<IEnumerable<PDFDataModel>> GetPDFData() =>
            _db.LoadData<PDFDataModel, dynamic>("GetEmployees", new { }, "ixmeTroConnectionString");
    }
}
