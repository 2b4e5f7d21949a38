/*
 * Holds one support ticket: integer ID, TicketNo and IssueID, user details, subject and
 * description, closing date, solution and attachment paths.
 */
namespace WellaNo.Models
{
    public class TicketModel
    {
        public int ID { get; set; }
        public string UserID { get; set; }
        public string UserName { get; set; }
        public int TicketNo { get; set; }
        public string DateOfReg { get; set; }
        public string Subject { get; set; }
        public string Description { get; set; }
        public string IssueClosingDate { get; set; }
        public string IssueSolution { get; set; }
        /// <summary>
        /// IssueClosed is an int, not a bool, so any meaning for values other than 0 and 1 is left
        /// to the code that reads it.
        /// </summary>
        public int IssueClosed { get; set; }
        public int IssueID { get; set; }
        public string IssueAttachment { get; set; }
        public string SolutionAttachment { get; set; }
    }
}
