/*
 * Row for an employee's audio download: an integer AudioID plus allocation dates, file names,
 * path, status, duration and file date, all as strings.
 */
namespace WellaNo.Models
{
    public class VoiceEmpDownloadModel
    {
        public int AudioID { get; set; }
        public string TAllocatedOn { get; set; }
        public string EAllocatedOn { get; set; }
        public string AudioFileName { get; set; }
        public string TextFileName { get; set; }
        public string AudioFilePath { get; set; }
        public string TranscriptionStatus { get; set; }
        public string AudioDuration { get; set; }
        public string AudioFileDate { get; set; }
    }
}
