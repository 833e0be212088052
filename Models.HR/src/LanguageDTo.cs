/*
 * Carries language records in three shapes. The edit shape has a nullable code and audit data. The
 * list and grid shapes share the same four fields and always have a code.
 */
using SharedKernel.Global.Dto;

namespace Models.HR
{
    public class LanguageDto
    {
        public int? LanguageCode { get; set; }
        public string Serial { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        /// <summary>
        /// Only the edit shape has audit data; the list and grid shapes leave it out.
        /// </summary>
        public CreateModifyDto Audit { get; set; }
    }

    public class LanguageListDto
    {
        public int LanguageCode { get; set; }
        public string Serial { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
    public class LanguageGridDto
    {
        public int LanguageCode { get; set; }
        public string Serial { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
