/*
 * Relative type shapes named by IRelativeTypesAppService, which nothing implements yet, so they
 * are declared without members.
 */
namespace Models.HR
{
    public class RelativeTypesDto
    {
    }

    public class RelativeTypesGridDto
    {
    }

    public class RelativeTypesListDto
    {
    }
}
