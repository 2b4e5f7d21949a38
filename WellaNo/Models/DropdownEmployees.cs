/*
 * Holds one dropdown entry: an integer EmpID with name, designation and role strings.
 */
namespace WellaNo.Models
{
    public class DropdownEmployees
    {
        public int EmpID { get; set; }
        public string EmpName { get; set; }
        public string Designation { get; set; }
        public string EmpRole { get; set; }
    }
}
