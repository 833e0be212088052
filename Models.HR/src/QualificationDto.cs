/*
 * Carries qualification records in three shapes. The edit shape adds the main grade, the education
 * type code with its navigation object, and audit data. The grid shape mirrors it without audit
 * data, and the list shape keeps only the code and names.
 */
using SharedKernel.Global.Dto;

namespace Models.HR
{
    public class QualificationDto
    {
        public int? QualificationCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public short? MainGrade { get; set; }
        /// <summary>
        /// This code is non-nullable, so it defaults to 0 when not set, while
        /// EducationTypeNavigation may still be null.
        /// </summary>
        public int EducationTypeCode { get; set; }
        public string Serial { get; set; }
        public EducationTypeDto EducationTypeNavigation { get; set; }
        public CreateModifyDto Audit { get; set; }
    }

    public class QualificationListDto
    {
        public int QualificationCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
    public class QualificationGridDto
    {
        /// <summary>
        /// This code is nullable, like the edit shape's code and unlike the list shape's.
        /// </summary>
        public int? QualificationCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public short? MainGrade { get; set; }
        public int EducationTypeCode { get; set; }
        public string Serial { get; set; }
        public EducationTypeDto EducationTypeNavigation { get; set; }
    }
}
