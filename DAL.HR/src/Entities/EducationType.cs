/*
 * Names an education type and links to the qualifications of that type.
 */
using System.Collections.Generic;

namespace DAL.HR.Entities;

public partial class EducationType
{
    public int EducationTypeCode { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }
    /// <summary>
    /// Not initialised, so it stays null until it is loaded or assigned.
    /// </summary>
    public virtual System.Collections.Generic.ICollection<Qualification> QualificationNavigation { get; set; }
}
