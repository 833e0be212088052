/*
 * Records planned and actual staffing for a section and position in a year and period, with counts
 * in int fields and local and foreign amounts in doubles.
 */
namespace DAL.HR.Entities;

public partial class Budget
{
    public int SerialAuto { get; set; }

    public int? PYear { get; set; }

    public byte? Period { get; set; }

    public string SectionCode { get; set; }

    public string PositionCode { get; set; }

    /// <summary>
    /// Budget1, Actual and Cagual_Actual are whole counts, while the Local and Foreigner fields
    /// below are doubles.
    /// </summary>
    public int? Budget1 { get; set; }

    public string Acc { get; set; }

    public string Center { get; set; }

    public string ACCHours { get; set; }

    public int? Actual { get; set; }

    public int? Cagual_Actual { get; set; }

    public double? BudgetLocal { get; set; }

    public double? BudgetForeigner { get; set; }

    public double? ActualLocal { get; set; }

    public double? ActualForeigner { get; set; }
}
