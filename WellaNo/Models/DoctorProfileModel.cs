/*
 * Flat profile record for one PrsnID with separate name, work-address, billing-address and contact
 * fields, access flags and a picture path. It has no behaviour, and every value is set and read
 * directly.
 */
namespace WellaNo.Models
{
    public class DoctorProfileModel
    {
        public int PrsnID { get; set; }
        public string FstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string Speciality { get; set; }
        public string GrpID { get; set; }
        public string UserID { get; set; }
        public string Pwd { get; set; }
        public string WrkAdrs1 { get; set; }
        public string WrkAdrs2 { get; set; }
        public string WrkCity { get; set; }
        public string WrkState { get; set; }
        public string WrkZip { get; set; }
        public string WrkPh { get; set; }
        public string Extn { get; set; }
        public string CellPh { get; set; }
        public string FaxNo { get; set; }
        public string Email { get; set; }
        public string BillAdrs1 { get; set; }
        public string BillAdrs2 { get; set; }
        public string BillCity { get; set; }
        public string BillState { get; set; }
        public string BillZip { get; set; }
        /// <summary>
        /// DownLoadAc is a string here while FaxAc and EmailAc are integers, and EmployeeModel
        /// types DownLoadAc as int, so copying between the two needs a conversion.
        /// </summary>
        public string DownLoadAc { get; set; }
        public int FaxAc { get; set; }
        public int EmailAc { get; set; }
        public int UserLvl { get; set; }
        public int IsActive { get; set; }
        public string DateCreated { get; set; }
        /// <summary>
        /// ProfilePrsnID is a separate integer from PrsnID; nothing in this class keeps them equal.
        /// </summary>
        public int ProfilePrsnID { get; set; }
        public string ProfilePicPath { get; set; }
    }
}
