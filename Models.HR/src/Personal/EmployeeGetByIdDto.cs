using Models.HR.BasicData.Payroll;

namespace Models.HR.Personal
{
    /// <summary>
    /// One employee for the edit form: EmployeeDto plus the salary lines joined with their band's
    /// names and taxable and insurable values.
    /// </summary>
    public class EmployeeGetByIdDto : EmployeeDto
    {
        public List<SalaryDetailCustomForEmpDto> CustomSalaryDetails { get; set; }
    }
}
