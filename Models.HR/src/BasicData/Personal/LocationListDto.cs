namespace Models.HR.BasicData.Personal
{
    /// <summary>
    /// An employee's location as EmployeeDto shows it: the code and both names.
    /// </summary>
    public class LocationListDto
    {
        public byte LocationCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
