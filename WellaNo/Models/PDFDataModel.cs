/*
 * Holds a clinic's name, address and phone as strings for PDF content.
 */
namespace WellaNo.Models
{
    public class PDFDataModel
    {
        public string ClinicName { get; set; }
        public string ClinicAddress { get; set; }
        public string ClinicPhone { get; set; }
    }
}
