/*
 * Resignation reason shapes named by IResignationReasonAppService, which nothing implements yet,
 * so they are declared without members.
 */
namespace Models.HR
{
    public class ResignationReasonSaveDto
    {
    }

    public class ResignationReasonGridDto
    {
    }

    public class ResignationReasonListDto
    {
    }
}
