/*
 * Describes the layout of a salary export file for banks: names, file type and sort, the column
 * counts of each line, a bank condition and display flags, with an audit record and the banks that
 * use it.
 */
using SharedKernel.Global.Entities;
using System.Collections.Generic;

namespace DAL.HR.Entities;

public partial class BankFileDesign : IAudit
{
    public int BankFileNumber { get; set; }

    public string Serial { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }

    public bool? Closed { get; set; }

    public byte? FileType { get; set; }

    public byte? FileSort { get; set; }

    public int? FirstLineColumnsCount { get; set; }

    public int? SecondLineColumnsCount { get; set; }

    public int? ThirdLineColumnsCount { get; set; }

    public int? DetailsColumnsCount { get; set; }

    public int? LastLineColumnsCount { get; set; }

    public string BankCondition { get; set; }

    public bool? ShowSelectDateRequired { get; set; }

    public bool? ShowFoundationsFilter { get; set; }

    public bool? ShowMainAddedFilter { get; set; }

    public bool? AddGosiToIncomeAndDeduction { get; set; }

    public virtual CreateModify Audit { get; set; }

    public virtual ICollection<Bank> BankNavigation { get; set; } = new List<Bank>();
}
