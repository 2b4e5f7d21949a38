/*
 * Lists one audio file's name, date, path, duration, source and status, all as strings and with no
 * key property.
 */
namespace WellaNo.Models
{
    public class VoiceFilesModel
    {
        public string AudioFileName { get; set; }
        public string AudioFileDate { get; set; }
        public string AudioFilePath { get; set; }
        public string AudioDuration { get; set; }
        public string AudioRcvdFrom { get; set; }
        public string TransStatus { get; set; }
    }
}
