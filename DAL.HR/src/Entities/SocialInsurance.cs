/*
 * Holds one employee's social insurance record, tied to a single Employee through EmployeeCode and
 * its navigation. Contributions come in employee/company pairs (basic, variable, medical, support,
 * pension, risk), with ceilings for the basic and variable parts and accumulated counterparts of
 * those ceilings. Each date field has a matching Hijri string, kept as free text next to the
 * DateTime, so the two can disagree. Every numeric field is a nullable double, so an unset
 * contribution is null rather than zero.
 */
using System;

namespace DAL.HR.Entities;

public partial class SocialInsurance
{
    public int EmployeeCode { get; set; }

    public double? BasicEmployeeShare { get; set; }

    public double? BasicCompanyShare { get; set; }

    public double? VariableEmployeeShare { get; set; }

    public double? VariableCompanyShare { get; set; }

    /// <summary>
    /// The ceilings have accumulated counterparts, MaxBasicAcc and MaxVariableAcc, further down.
    /// </summary>
    public double? MaxBasic { get; set; }

    public double? MaxVariable { get; set; }

    public DateTime? InsuranceDate { get; set; }

    public string InsuranceDateHijri { get; set; }

    public double? Pension { get; set; }

    public double? Saving { get; set; }

    public double? Medical { get; set; }

    public double? CPension { get; set; }

    public double? CSaving { get; set; }

    public double? CMedical { get; set; }

    public double? CUEFund { get; set; }

    public double? CWMComp { get; set; }

    public double? CAccident { get; set; }

    public double? CUEContr { get; set; }

    public double? MedicalBasicEmployeeAmount { get; set; }

    public double? MedicalBasicCompanyAmount { get; set; }

    public double? MedicalVariableEmployeeAmount { get; set; }

    public double? MedicalVariableCompanyAmount { get; set; }

    public string SocialInsuranceComment { get; set; }

    public double? MaxBasicAcc { get; set; }

    public double? MaxVariableAcc { get; set; }

    /// <summary>
    /// This date is stored as given; no code in this class updates it when other fields change.
    /// </summary>
    public DateTime? SocialInsuranceLastChangeDate { get; set; }

    /// <summary>
    /// Hire and termination forms are each held as a number string, a date and a Hijri date.
    /// </summary>
    public DateTime? InsuranceSeparationDate { get; set; }

    public string InsuranceSeparationDateHijri { get; set; }

    public int? InsurerCode { get; set; }

    public string HireFormNumber { get; set; }

    public DateTime? HireFormDate { get; set; }

    public string HireFormDateHijri { get; set; }

    public string TerminatedFormNumber { get; set; }

    public DateTime? TerminatedFormDate { get; set; }

    public string TerminatedFormDateHijri { get; set; }

    public double? SupportEmployee { get; set; }

    public double? SupportCompany { get; set; }

    public double? PensionEmployee { get; set; }

    public double? PensionCompany { get; set; }

    public double? RiskEmployee { get; set; }

    public double? RiskCompany { get; set; }

    public double? InsuranceBasicSalary { get; set; }

    public double? Health { get; set; }

    public string SubscriberNumber { get; set; }

    public virtual Employee Employee { get; set; }
}
