/*
 * Holds one audio record's integer AudioID, file name, path and duration, plus five per-stage
 * string values, with no logic or validation of its own.
 */
namespace WellaNo.Models
{
    public class AdminVoiceFileStatusModel
    {
        public int AudioID { get; set; }
        public string AudioFileName { get; set; }
        public string AudioFilePath { get; set; }
        public string AudioDuration { get; set; }
        public string Transcription1 { get; set; }
        public string Transcription2 { get; set; }
        public string Editing { get; set; }
        public string Formatting { get; set; }
        public string QA { get; set; }
    }
}
