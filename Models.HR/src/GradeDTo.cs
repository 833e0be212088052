/*
 * Carries grade records in three shapes: GradeDto for editing, with audit data, and GradeListDto
 * and GradeGridDto, which hold the same four fields for lists and grids.
 */
using SharedKernel.Global.Dto;

namespace Models.HR
{
    public class GradeDto
    {
        /// <summary>
        /// This code is nullable, unlike in the list and grid shapes, so an edit instance can exist
        /// without one.
        /// </summary>
        public int? GradeCode { get; set; }
        public string Serial { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public CreateModifyDto Audit { get; set; }
    }

    public class GradeListDto
    {
        public int GradeCode { get; set; }
        public string Serial { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
    public class GradeGridDto
    {
        public int GradeCode { get; set; }
        public string Serial { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
