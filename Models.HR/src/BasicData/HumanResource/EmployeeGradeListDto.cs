/*
 * Holds an employee grade for list views, with the same fields as the grid form: nullable code,
 * both names, closed flag and audit.
 */
using SharedKernel.Global.Dto;

namespace Models.HR.BasicData.HumanResource
{
    public class EmployeeGradeListDto
    {
        public int? EmployeeGradeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool Closed { get; set; }
        public CreateModifyDto Audit { get; set; }
    }
}
