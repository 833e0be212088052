/*
 * Describes a division and the people holding key roles in it, alongside its departments and
 * employees. Each role is a nullable int code with no navigation property, so loading a Division
 * loads none of those people, and each must be looked up separately. FatherCode is a string, like
 * DivisionCode, with no navigation either.
 */
using System.Collections.Generic;

namespace DAL.HR.Entities;

public partial class Division
{
    public string DivisionCode { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }

    public bool? Closed { get; set; }

    public int? MandatoryLocation { get; set; }

    public int? ManagerCode { get; set; }

    public int? PersonalManagerCode { get; set; }

    public int? HRManagerCode { get; set; }

    public int? ChiefAccountantCode { get; set; }

    public int? FinancialControlerCode { get; set; }

    public int? GeneralManagerCode { get; set; }

    /// <summary>
    /// Same nullable int shape as the role codes around it, though its name lacks the Code suffix.
    /// </summary>
    public int? GovernmentRelationsOfficer { get; set; }

    public int? DirectorOfHumanResourcesCode { get; set; }

    public string FatherCode { get; set; }

    public int? AccountantCode { get; set; }

    public int? PayrollCode { get; set; }

    public int? InformationTechnologyCode { get; set; }

    public int? AccountsPayable1Code { get; set; }

    public int? AccountsPayable2Code { get; set; }

    /// <summary>
    /// Initialised to empty lists, so they are never null on a new instance.
    /// </summary>
    public virtual ICollection<Department> Departments { get; set; } = new List<Department>();
    public virtual ICollection<Employee> Employees { get; set; } = new List<Employee>();
}
