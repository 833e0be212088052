/*
 * Carries nationalities. INationalityAppService, which nothing implements yet, names the edit and
 * grid shapes, so they are declared without members; the list shape is also an employee's
 * nationality as EmployeeDto shows it: the code and both names.
 */
namespace Models.HR
{
    public class NationalityDto
    {
    }

    public class NationalityGridDto
    {
    }

    public class NationalityListDto
    {
        public byte NationalityCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
