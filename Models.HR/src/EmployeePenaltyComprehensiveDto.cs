/*
 * Named by IPenaltiesAppService, which nothing implements yet, so it carries no members.
 */
namespace Models.HR
{
    public class EmployeePenaltyComprehensiveDto
    {
    }
}
