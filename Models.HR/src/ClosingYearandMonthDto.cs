/*
 * The latest payroll closing year and the month that follows its last closed period.
 */
namespace Models.HR
{
    public class ClosingYearandMonthDto
    {
        public int ClosingYear { get; set; }
        public int ClosingMonth { get; set; }
    }
}
