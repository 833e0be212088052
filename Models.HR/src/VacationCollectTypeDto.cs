/*
 * Vacation collect type shapes named by IVacationCollectTypeAppService, which nothing implements
 * yet, so they are declared without members.
 */
namespace Models.HR
{
    public class VacationCollectTypeDto
    {
    }

    public class VacationCollectTypeGridDto
    {
    }

    public class VacationCollectTypeListDto
    {
    }
}
