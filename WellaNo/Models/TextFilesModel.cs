/*
 * Describes one text file linked to audio by the integer AudID, with DctrID, names, paths, dates
 * and duration all kept as strings.
 */
namespace WellaNo.Models
{
    public class TextFilesModel
    {
        public int AudID { get; set; }
        public string DctrID { get; set; }
        public string TextFileName { get; set; }
        public string TextRcvdDate { get; set; }
        public string TextFilePath { get; set; }
        public string AudioFileName { get; set; }
        public string AudioFileDate { get; set; }
        public string AudioDuration { get; set; }
    }
}
