/*
 * Describes a bank that salaries are paid through: its names, account and address texts, the net
 * file texts, the export file layout and the currency, with an audit record.
 */
using SharedKernel.Global.Entities;

namespace DAL.HR.Entities;

public partial class Bank : IAudit
{
    public byte BankCode { get; set; }

    public string Serial { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }

    public bool? BankNet { get; set; }

    public string StringNet { get; set; }

    public string ArbStringNet { get; set; }

    public string Branch { get; set; }

    public string AccountNumber { get; set; }

    public string CompanyCode { get; set; }

    public string CompanyAddress { get; set; }

    public string BankAddress { get; set; }

    public int? EmployeesCountDigits { get; set; }

    public string NetSalariesAccount { get; set; }

    public string TotalAmountFormat { get; set; }

    public string BankShortName { get; set; }

    public string AccountNumber2 { get; set; }

    public string SpecialText1 { get; set; }

    public string SpecialText2 { get; set; }

    public string SpecialText3 { get; set; }

    public int? ExportFileType { get; set; }

    public byte? CurrencyCode { get; set; }

    public virtual CreateModify Audit { get; set; }

    public virtual BankFileDesign BankFileDesignNavigation { get; set; }

    public virtual Currency CurrencyNavigation { get; set; }
}
