namespace Models.HR.BasicData.Personal
{
    /// <summary>
    /// A section of a department (DepartmentDto.Sections); the list shape is an employee's section
    /// as EmployeeDto shows it.
    /// </summary>
    public class SectionDto
    {
        public string SectionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string DepartmentCode { get; set; }
    }

    public class SectionListDto
    {
        public string SectionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
