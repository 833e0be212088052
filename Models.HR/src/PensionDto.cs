/*
 * Pension shapes named by IPensionAppService, which nothing implements yet, so they are declared
 * without members.
 */
namespace Models.HR
{
    public class PensionDto
    {
    }

    public class PensionGridDto
    {
    }

    public class PensionListDto
    {
    }
}
