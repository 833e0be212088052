/*
 * Faculty shapes named by IFacultyAppService, which nothing implements yet, so they carry no
 * members.
 */
namespace Models.HR
{
    public class FacultyDto
    {
    }

    public class FacultyListDto
    {
    }

    public class FacultyGridDto
    {
    }
}
