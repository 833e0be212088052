/*
 * Lists cities with a serial, names, transportation settings, a bus direction and an audit record,
 * with the allowance of each level in the city and the military records that name it.
 */
using DAL.HR.Entities.Personal;
using SharedKernel.Global.Entities;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DAL.HR.Entities;

public partial class Cities : IAudit
{
    [Key]
    public int CityCode { get; set; }

    public int? Serial { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }

    public double? TransportationAllowance { get; set; }

    public bool OutofBusSystem { get; set; }

    public bool Transportation2 { get; set; }

    public byte? BusDirectionCode { get; set; }

    public int? MappingCode { get; set; }

    public virtual CreateModify Audit { get; set; }

    public virtual ICollection<CityAllowanceLevel> CityAllowanceLevelNavigation { get; set; } = new List<CityAllowanceLevel>();

    public virtual ICollection<MilitaryData> MilitaryData { get; set; } = new List<MilitaryData>();
}
