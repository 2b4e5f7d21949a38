/*
 * Row for a text upload: an integer AudioID with two allocation dates, file names, the text path
 * and a status, all as strings.
 */
namespace WellaNo.Models
{
    public class TextEmpUploadModel
    {
        public int AudioID { get; set; }
        public string TAllocatedOn { get; set; }
        public string EAllocatedOn { get; set; }
        public string AudioFileName { get; set; }
        public string TextFileName { get; set; }
        public string TextFilePath { get; set; }
        public string TranscriptionStatus { get; set; }
    }
}
