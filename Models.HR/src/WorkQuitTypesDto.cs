/*
 * Work quit type shapes named by IWorkQuitTypesAppService, which nothing implements yet, so they
 * are declared without members.
 */
namespace Models.HR
{
    public class WorkQuitTypesDto
    {
    }

    public class WorkQuitTypesGridDto
    {
    }

    public class WorkQuitTypesListDto
    {
    }
}
