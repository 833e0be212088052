/*
 * Names a qualification, gives it a nullable MainGrade and a Serial, and ties it to exactly one
 * EducationType.
 */
using SharedKernel.Global.Entities;

namespace DAL.HR.Entities;

public partial class Qualification : IAudit
{
    public int QualificationCode { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }

    public short? MainGrade { get; set; }

    /// <summary>
    /// Non-nullable, so every qualification must reference an education type.
    /// </summary>
    public int EducationTypeCode { get; set; }
    
    public string Serial { get; set; }
    public virtual EducationType EducationTypeNavigation { get; set; }
    public virtual CreateModify Audit { get; set; }
}
