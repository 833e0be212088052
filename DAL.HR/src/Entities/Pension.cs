/*
 * Lists pension schemes with a serial, names, the company and employee shares with their pay
 * codes, a nullable Closed flag and an audit record.
 */
using SharedKernel.Global.Entities;

namespace DAL.HR.Entities;

public partial class Pension : IAudit
{
    public int PensionCode { get; set; }

    public string Serial { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }

    public double? CompanyShare { get; set; }

    public double? EmployeeShare { get; set; }

    public double? EmployeeShareAdd { get; set; }

    public int? CompanySharePayCode { get; set; }

    public int? EmployeeSharePayCode { get; set; }

    public int? EmployeeShareAddPayCode { get; set; }

    public bool? Closed { get; set; }

    public virtual CreateModify Audit { get; set; }
}
