/*
 * Lists health insurance types with names, a nullable Closed flag, an audit record and the family
 * amounts of each.
 */
using SharedKernel.Global.Entities;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DAL.HR.Entities;

public partial class HealthInsuranceTypes : IAudit
{
    [Key]
    public int HealthInsuranceTypeCode { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }

    public bool? Closed { get; set; }

    public virtual CreateModify Audit { get; set; }

    public virtual ICollection<HealthInsuranceFamily> HealthInsuranceFamilyNavigation { get; set; } = new List<HealthInsuranceFamily>();
}
