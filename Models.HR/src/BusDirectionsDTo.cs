/*
 * Carries bus direction records in three shapes. The edit shape holds a nullable code, both names,
 * the FormOrTo byte and audit data. The list and grid shapes hold the same fields without audit
 * data, and the code is always set.
 */
using SharedKernel.Global.Dto;

namespace Models.HR
{
    public class BusDirectionsDto
    {
        public int? DirectionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        /// <summary>
        /// FormOrTo is a nullable byte, so it holds a value from 0 to 255 or no value at all.
        /// </summary>
        public byte? FormOrTo { get; set; }
        public CreateModifyDto Audit { get; set; }

    }

    public class BusDirectionsListDto
    {
        public int DirectionCode { get; set; }
        public string Name { get; set; }
        public byte? FormOrTo { get; set; }
        public string Arabic_Name { get; set; }
    }
    public class BusDirectionsGridDto
    {
        public int DirectionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public byte? FormOrTo { get; set; }
    }
}
