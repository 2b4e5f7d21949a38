/*
 * Carries one row for file assignment: ID and PrsnID are integers, and every other value,
 * including AudioFileDate and AudioDuration, is kept as a string.
 */
namespace WellaNo.Models
{
    public class AssignFilesModel
    {
        public int ID { get; set; }
        public string AudioDctr { get; set; }
        public string AudioFileName { get; set; }
        public string AudioDuration { get; set; }
        public string TransStatus { get; set; }
        public string AudioFileDate { get; set; }
        public int PrsnID { get; set; }
        public string Transcription1 { get; set; }
        public string Transcription2 { get; set; }
        public string Editing { get; set; }
        /// <summary>
        /// TransAssign and EditingAssign are separate from Transcription1, Transcription2 and
        /// Editing, and nothing here links them.
        /// </summary>
        public string TransAssign { get; set; }
        public string EditingAssign { get; set; }
    }
}
