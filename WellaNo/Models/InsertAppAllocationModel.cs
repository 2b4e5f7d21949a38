/*
 * Describes one allocation row: the five stage properties are integers, while AudioID and
 * AllocatedOn are strings, so AudioID does not match the integer AudioID of other models.
 */
namespace WellaNo.Models
{
    public class InsertAppAllocationModel
    {
        public int ID { get; set; }
        public int PrsnID { get; set; }
        public string AudioID { get; set; }
        public int Transcription1 { get; set; }
        public int Transcription2 { get; set; }
        public int Editing { get; set; }
        public int Formatting { get; set; }
        public int QA { get; set; }
        public string Instructions { get; set; }
        public string AllocatedOn { get; set; }
    }
}
