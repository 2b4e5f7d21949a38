/*
 * Pairs a PrsnID with a display name for selection lists.
 */
namespace WellaNo.Models
{
    public class EmployeeDropdownModel
    {
        public int PrsnID { get; set; }
        public string EmployeeName { get; set; }
    }
}
