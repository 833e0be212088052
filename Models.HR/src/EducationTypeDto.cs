/*
 * Education types. The list shape keeps the code and both names for the shared lookup; the
 * navigation shape of QualificationDto is named only there and carries no members.
 */
namespace Models.HR
{
    public class EducationTypeDto
    {
    }

    public class EducationTypeListDto
    {
        public int EducationTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
