/*
 * Lists salary bands under a band code that the user chooses, with names, tax and insurance
 * settings, the system effect, an audit record and the salary rows that use each band.
 */
using SharedKernel.Global.Entities;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.HR.Entities;

public partial class Basis : IAudit
{
    [Key] [DatabaseGenerated(DatabaseGeneratedOption.None)]
    public int BandCode { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }

    public bool? Taxable { get; set; }

    /// <summary>
    /// One of the InsurableType letters: B, N or V.
    /// </summary>
    public string Insurable { get; set; }

    public int? SystemEffect { get; set; }

    public bool? Basic { get; set; }

    public bool? InsuranceBasicSalary { get; set; }

    public bool? Closed { get; set; }

    public byte? SystemPaymentCode { get; set; }

    public string TaxTotal2023Code { get; set; }

    public virtual CreateModify Audit { get; set; }

    public virtual SystemPayment SystemPaymentNavigation { get; set; }

    public virtual TaxTotal2023 TaxTotal2023Navigation { get; set; }

    public virtual ICollection<SalaryDetail> SalaryDetails { get; set; } = new List<SalaryDetail>();
}
