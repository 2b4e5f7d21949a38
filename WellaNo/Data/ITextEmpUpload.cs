/*
 * Declares an async query for employee text uploads by person, allocated date and search text.
 */
using WellaNo.Models;
namespace WellaNo.Data
{
    public interface ITextEmpUpload
    {
        Task<IEnumerable<TextEmpUploadModel>> GetEmpTextUpload(int PrsnID, string AllocatedDate, string SearchFile);
    }
}
