/*
 * Carries specialization records in three shapes. The edit shape's code may be null and it holds
 * audit data. The list and grid shapes have identical fields and always have a code.
 */
using SharedKernel.Global.Dto;

namespace Models.HR
{
    public class SpecializationDto
    {
        public int? SpecializationCode { get; set; }
        public string Serial { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        /// <summary>
        /// The list and grid shapes do not include audit data.
        /// </summary>
        public CreateModifyDto Audit { get; set; }
    }

    public class SpecializationListDto
    {
        public int SpecializationCode { get; set; }
        public string Serial { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
    public class SpecializationGridDto
    {
        public int SpecializationCode { get; set; }
        public string Serial { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
