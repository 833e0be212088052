/*
 * Penalty search: a quick-search text, or the employee, penalty, period, date range and abate
 * filters.
 */
using SharedKernel.Global.Dto;
using System;

namespace DAL.HR.Model;

public class SearchPenaltiesModel : QuickSearchDto
{
    public int? ShrEmployeeCode { get; set; }

    public short? ShrPenaltyCode { get; set; }

    public int? SrchPeriodMonth { get; set; }

    public int? SrchPeriodYear { get; set; }

    public DateTime? SrchFromDate { get; set; }

    public DateTime? SrchToDate { get; set; }

    /// <summary>
    /// 1 keeps expired penalties; any other value keeps those not yet expired.
    /// </summary>
    public int? SrchAbate { get; set; }
}
