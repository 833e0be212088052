/*
 * Carries an employee grade's optional code, both names, a Closed flag and its CreateModifyDto
 * audit; EmployeeGradeValidator checks both names.
 */
using SharedKernel.Global.Dto;

namespace Models.HR.BasicData.HumanResource
{
    public class EmployeeGradeDto
    {
        public int? EmployeeGradeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool Closed { get; set; }
        public CreateModifyDto Audit { get; set; }
    }
}
