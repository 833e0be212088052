/*
 * Penalty list shapes named by IPenaltiesListService, which nothing implements yet, so they are
 * declared without members.
 */
namespace Models.HR
{
    public class PenaltiesListDto
    {
    }

    public class PenaltiesListGridDto
    {
    }

    public class PenaltiesListListDto
    {
    }

    public class PenaltiesListWithDescriptionDto
    {
    }
}
