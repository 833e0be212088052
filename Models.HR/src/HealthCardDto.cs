/*
 * Health cards, one per employee. The edit and save shapes mirror the stored card plus audit
 * data. The grid shape holds the "code-name" employee label and formatted dates; the search shape
 * adds the requesting user, whose visible employees bound the search, and an employee code filter.
 */
using SharedKernel.Global.Dto;
using System;

namespace Models.HR
{
    /// <summary>
    /// The card has its own HealthCardCode key besides EmployeeCode. Each date travels with a
    /// separate Hijri text, and nothing in this shape keeps a date and its Hijri text in step.
    /// </summary>
    public class HealthCardDto
    {
        public int HealthCardCode { get; set; }
        public int EmployeeCode { get; set; }
        public string CardNumber { get; set; }
        public DateTime? IssueDate { get; set; }
        public string IssueDateHijri { get; set; }
        public DateTime? ExpireDate { get; set; }
        public string ExpireDateHijri { get; set; }
        public string IssuePlace { get; set; }
        public DateTime? EndTrainingDate { get; set; }
        public string EndTrainingDateHijri { get; set; }
        public string InvoiceNumber { get; set; }
        public DateTime? InvoiceDate { get; set; }
        public string InvoiceDateHijri { get; set; }
        /// <summary>
        /// Closed is a plain bool, so an unset value reads as false rather than null.
        /// </summary>
        public bool Closed { get; set; }
        public CreateModifyDto Audit { get; set; }
    }

    /// <summary>
    /// Holds the same members as HealthCardDto one for one, so a column added to either shape has
    /// to be added to the other as well.
    /// </summary>
    public class HealthCardSaveDto
    {
        public int HealthCardCode { get; set; }
        public int EmployeeCode { get; set; }
        public string CardNumber { get; set; }
        public DateTime? IssueDate { get; set; }
        public string IssueDateHijri { get; set; }
        public DateTime? ExpireDate { get; set; }
        public string ExpireDateHijri { get; set; }
        public string IssuePlace { get; set; }
        public DateTime? EndTrainingDate { get; set; }
        public string EndTrainingDateHijri { get; set; }
        public string InvoiceNumber { get; set; }
        public DateTime? InvoiceDate { get; set; }
        public string InvoiceDateHijri { get; set; }
        public bool Closed { get; set; }
        public CreateModifyDto Audit { get; set; }
    }

    /// <summary>
    /// Rows are keyed by HealthCardCode and carry no employee code, only the employee label. All
    /// four dates arrive as preformatted strings, so sorting them here sorts text, not dates.
    /// </summary>
    public class HealthCardGridDto
    {
        public int HealthCardCode { get; set; }
        public string EmployeeName { get; set; }
        public string CardNumber { get; set; }
        public string IssueDateStr { get; set; }
        public string ExpireDateStr { get; set; }
        public string EndTrainingDateStr { get; set; }
        public string InvoiceDateStr { get; set; }
        public string IssuePlace { get; set; }
        public string InvoiceNumber { get; set; }
        public bool Closed { get; set; }
    }

    public class HealthCardSearchDto : QuickSearchDto
    {
        /// <summary>
        /// Unlike SrchEmployeeCode this is not nullable, so a request that omits it arrives as user
        /// 0.
        /// </summary>
        public int SrchUserId { get; set; }
        public int? SrchEmployeeCode { get; set; }
    }
}
