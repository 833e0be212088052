/*
 * Employee penalty shapes named by IPenaltiesAppService, which nothing implements yet, so they are
 * declared without members.
 */
namespace Models.HR
{
    public class PenaltiesDto
    {
    }

    public class PenaltiesGridDto
    {
    }

    public class PenaltiesSaveDto
    {
    }

    public class PenaltyLevelResultDto
    {
    }
}
