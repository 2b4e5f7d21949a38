/*
 * Declares an async query for PDF data rows that takes no parameters.
 */
using WellaNo.Models;
namespace WellaNo.Data
{
    public interface IPdfData
    {
        Task<IEnumerable<PDFDataModel>> GetPDFData();
    }
}
