namespace Models.HR.BasicData.Personal
{
    /// <summary>
    /// An employee's level as EmployeeDto shows it: the code and both names.
    /// </summary>
    public class LevelListDto
    {
        public byte LevelCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
