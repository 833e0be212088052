namespace Models.HR.Personal
{
    /// <summary>
    /// An employee's extended data as EmployeeDto carries it. No caller reads any of its values,
    /// so it holds none.
    /// </summary>
    public class EmployeesExtendDto
    {
    }
}
