/*
 * Same allocation fields as the text-file download record, but with the audio path and audio file
 * date in place of text file details.
 */
namespace WellaNo.Models
{
    public class DownloadVoiceFilesModel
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
        /// <summary>
        /// This path property is named AUdioFilePath, so code that reads or maps it by name must
        /// use that exact spelling.
        /// </summary>
        public string AUdioFilePath { get; set; }
        public string AudioFileDate { get; set; }
    }
}
