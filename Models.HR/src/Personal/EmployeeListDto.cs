namespace Models.HR.Personal
{
    /// <summary>
    /// Employee pick-list entry and chat partner: the code and both names.
    /// </summary>
    public class EmployeeListDto
    {
        public int EmployeeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
