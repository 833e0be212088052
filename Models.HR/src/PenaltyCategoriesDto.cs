/*
 * Penalty category shapes named by IPenaltyCategoriesAppService, which nothing implements yet, so
 * they are declared without members.
 */
namespace Models.HR
{
    public class PenaltyCategoriesDto
    {
    }

    public class PenaltyCategoriesGridDto
    {
    }

    public class PenaltyCategoriesListDto
    {
    }
}
