/*
 * Religion shapes named by IReligionAppService, which nothing implements yet, and by
 * HolidaysMapGridDto, which no service fills, so they are declared without members.
 */
namespace Models.HR
{
    public class ReligionDto
    {
    }

    public class ReligionGridDto
    {
    }
}
