/*
 * Criminal-record clearance cards, one per employee. The edit and save shapes mirror the stored
 * card plus audit data; OldValue carries the card's employee code from GetById back to Save, which
 * refuses a change of employee. The grid shape holds the "code-name" employee label and formatted
 * dates, and the search shape adds an employee code filter.
 */
using SharedKernel.Global.Dto;
using System;

namespace Models.HR
{
    public class EmployeeCriminalInvestigationDto
    {
        public int EmployeeCode { get; set; }
        public string CardNumber { get; set; }
        public string IssuePlace { get; set; }
        public DateTime? IssueDate { get; set; }
        public string IssueDateHijri { get; set; }
        public DateTime? ExpireDate { get; set; }
        public string ExpireDateHijri { get; set; }
        public string Comment { get; set; }
        public DateTime? RequestDate { get; set; }
        public string RequestDateHijri { get; set; }
        public string IncomingNumber { get; set; }
        public int? OldValue { get; set; }
        public CreateModifyDto Audit { get; set; }
    }

    public class EmployeeCriminalInvestigationSaveDto
    {
        public int EmployeeCode { get; set; }
        public string CardNumber { get; set; }
        public string IssuePlace { get; set; }
        public DateTime? IssueDate { get; set; }
        public string IssueDateHijri { get; set; }
        public DateTime? ExpireDate { get; set; }
        public string ExpireDateHijri { get; set; }
        public string Comment { get; set; }
        public DateTime? RequestDate { get; set; }
        public string RequestDateHijri { get; set; }
        public string IncomingNumber { get; set; }
        public int? OldValue { get; set; }
        public CreateModifyDto Audit { get; set; }
    }

    public class EmployeeCriminalInvestigationGridDto
    {
        public int EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string CardNumber { get; set; }
        public string IssueDateStr { get; set; }
        public string ExpireDateStr { get; set; }
        public string IssuePlace { get; set; }
    }

    public class EmployeeCriminalInvestigationSearchDto : QuickSearchDto
    {
        public int? SrchEmployeeCode { get; set; }
    }
}
