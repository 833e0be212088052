/*
 * Carries employee health ID cards, keyed by the employee's code. The edit and save shapes hold
 * the card's columns and audit data, the grid shape a labelled row with formatted dates, and the
 * search shape the employee filter on top of the quick search.
 */
using SharedKernel.Global.Dto;
using System;

namespace Models.HR
{
    public class EmployeeHealthIDCardDto
    {
        public int EmployeeCode { get; set; }
        public string CardNumber { get; set; }
        public string IssuePlace { get; set; }
        public DateTime? IssueDate { get; set; }
        public string IssueDateHijri { get; set; }
        public DateTime? ExpireDate { get; set; }
        public string ExpireDateHijri { get; set; }
        public int? HealthIDTypeCode { get; set; }
        public CreateModifyDto Audit { get; set; }
    }

    public class EmployeeHealthIDCardSaveDto : EmployeeHealthIDCardDto
    {
    }

    public class EmployeeHealthIDCardGridDto
    {
        public int EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string CardNumber { get; set; }
        public string IssuePlace { get; set; }
        public string IssueDateStr { get; set; }
        public string ExpireDateStr { get; set; }
        public string HealthIDTypeName { get; set; }
    }

    public class EmployeeHealthIDCardSearchDto : QuickSearchDto
    {
        public int? SrchEmployeeCode { get; set; }
    }
}
