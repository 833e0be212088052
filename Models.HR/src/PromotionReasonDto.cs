/*
 * Promotion reason shapes named by IPromotionReasonAppService, which nothing implements yet, so
 * they are declared without members.
 */
namespace Models.HR
{
    public class PromotionReasonDto
    {
    }

    public class PromotionReasonGridDto
    {
    }

    public class PromotionReasonListDto
    {
    }
}
