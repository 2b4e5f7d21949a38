/*
 * Joins allocation data for one audio file with its text result: PrsnID, DctrID and AudioID are
 * integers, while stage values, dates, file names and paths stay strings.
 */
namespace WellaNo.Models
{
    public class DownloadTextFilesModel
    {
        public int PrsnID { get; set; }
        public int DctrID { get; set; }
        public int AudioID { get; set; }
        public string Transcription { get; set; }
        public string Editing { get; set; }
        public string Formatting { get; set; }
        public string QA { get; set; }
        public string Instructions { get; set; }
        public string AllocatedOn { get; set; }
        public string AudioFileName { get; set; }
        public string AudioFilePath { get; set; }
        public string TextFileName { get; set; }
        public string TextFilePath { get; set; }
        public string TextRcvdDate { get; set; }
    }
}
