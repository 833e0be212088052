namespace Models.HR.Personal
{
    /// <summary>
    /// One row of the paged employee search. The name fields are "code - name" labels in the
    /// current language, empty where the employee has no such link; UserImage is the image path.
    /// </summary>
    public class EmployeeGridDto
    {
        public int EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string ShortName { get; set; }
        public bool? Sex { get; set; }
        public string SexName { get; set; }
        public DateTime? BirthDate { get; set; }
        public string IdNumber { get; set; }
        public string Telephone { get; set; }
        public string Mobile { get; set; }
        public string EMail { get; set; }
        public string EmployeeGuide { get; set; }
        public DateTime? HiringDate { get; set; }
        public DateTime? ContractExpireDate { get; set; }
        public byte? Active { get; set; }
        public string PositionCode { get; set; }
        public string DivisionName { get; set; }
        public string DepartmentName { get; set; }
        public string SectionName { get; set; }
        public string PositionName { get; set; }
        public string LocationName { get; set; }
        public string LevelName { get; set; }
        public string NationalityName { get; set; }
        public string MaritalName { get; set; }
        public string UserImage { get; set; }
    }
}
