/*
 * Fine specialization shapes. The edit shape holds the two names that FineSpecializationValidator
 * checks; the list and grid shapes are named only by IFineSpecializationAppService, which nothing
 * implements yet.
 */
namespace Models.HR
{
    public class FineSpecializationDto
    {
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class FineSpecializationListDto
    {
    }

    public class FineSpecializationGridDto
    {
    }
}
