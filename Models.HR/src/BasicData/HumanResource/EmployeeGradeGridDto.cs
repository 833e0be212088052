/*
 * Carries one employee grade row for a grid: a nullable code, English and Arabic names, a closed
 * flag and an audit block.
 */
using SharedKernel.Global.Dto;

namespace Models.HR.BasicData.HumanResource
{
    public class EmployeeGradeGridDto
    {
        public int? EmployeeGradeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool Closed { get; set; }

        public CreateModifyDto Audit { get; set; }
    }
}
