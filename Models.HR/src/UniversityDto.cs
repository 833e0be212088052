/*
 * Carries university records in three shapes. The edit shape has a nullable code and audit data.
 * The list and grid shapes hold the same code, serial and names, with the code always set.
 */
using SharedKernel.Global.Dto;

namespace Models.HR
{
    public class UniversityDto
    {
        public int? UniversityCode { get; set; }
        public string Serial { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        /// <summary>
        /// Only the edit shape has audit data; the list and grid shapes leave it out.
        /// </summary>
        public CreateModifyDto Audit { get; set; }
    }

    public class UniversityListDto
    {
        public int UniversityCode { get; set; }
        public string Serial { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
    public class UniversityGridDto
    {
        public int UniversityCode { get; set; }
        public string Serial { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
