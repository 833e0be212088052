/*
 * Carries employee custody records. The edit and save shapes hold the stored columns and audit
 * data; the grid shape holds the labels built by the service; the search shape adds an employee
 * filter to the quick search.
 */
using System;
using SharedKernel.Global.Dto;

namespace Models.HR
{
    /// <summary>
    /// KeepingCode is nullable in this shape but a plain int in the grid shape, so every grid row
    /// carries a code while an edit record may lack one.
    /// </summary>
    public class KeepingDto
    {
        public int? KeepingCode { get; set; }
        public int Serial { get; set; }
        public int EmployeeCode { get; set; }
        /// <summary>
        /// FromDate cannot be null: an unset value is DateTime.MinValue, whereas RetrieveDate may
        /// be null.
        /// </summary>
        public DateTime FromDate { get; set; }
        public double? KeepingValue { get; set; }
        public string KeepingDeception { get; set; }
        /// <summary>
        /// Retrieve and RetrieveDate are separate values, and nothing here ties a date to Retrieve
        /// being true.
        /// </summary>
        public bool? Retrieve { get; set; }
        public DateTime? RetrieveDate { get; set; }
        public int KeepingTypeCode { get; set; }
        public double? KeepingCount { get; set; }
        public string KeepingDescriptionNumber { get; set; }
        public CreateModifyDto Audit { get; set; }
    }

    /// <summary>
    /// Mirrors KeepingDto member for member, so a column added to one shape belongs in both.
    /// </summary>
    public class KeepingSaveDto
    {
        public int? KeepingCode { get; set; }
        public int Serial { get; set; }
        public int EmployeeCode { get; set; }
        public DateTime FromDate { get; set; }
        public double? KeepingValue { get; set; }
        public string KeepingDeception { get; set; }
        public bool? Retrieve { get; set; }
        public DateTime? RetrieveDate { get; set; }
        public int KeepingTypeCode { get; set; }
        public double? KeepingCount { get; set; }
        public string KeepingDescriptionNumber { get; set; }
        public CreateModifyDto Audit { get; set; }
    }

    public class KeepingGridDto
    {
        public int KeepingCode { get; set; }
        public int Serial { get; set; }
        public string EmployeeName { get; set; }
        public string KeepingTypeName { get; set; }
        public DateTime FromDate { get; set; }
        /// <summary>
        /// KeepingValue and Retrieve are non-nullable here though nullable in the edit shape, so a
        /// row cannot show a missing value. When unset, they read as 0 or false.
        /// </summary>
        public double KeepingValue { get; set; }
        public bool Retrieve { get; set; }
        public DateTime? RetrieveDate { get; set; }
        public string KeepingDescriptionNumber { get; set; }
    }

    public class KeepingSearchDto : QuickSearchDto
    {
        public int? SrchEmployeeCode { get; set; }
    }
}
