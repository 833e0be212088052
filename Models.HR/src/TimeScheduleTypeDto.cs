/*
 * Time schedule type shapes named by ITimeScheduleTypeAppService, which nothing implements yet, so
 * they are declared without members.
 */
namespace Models.HR
{
    public class TimeScheduleTypeDto
    {
    }

    public class TimeScheduleTypeGridDto
    {
    }

    public class TimeScheduleTypeListDto
    {
    }
}
