/*
 * Places a section under one department through DepartmentCode and its navigation.
 */
using System.ComponentModel.DataAnnotations;

namespace DAL.HR.Entities;

public partial class Section
{
    [Key]
    public string SectionCode { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }

    public string DepartmentCode { get; set; }

    public virtual Department DepartmentCodeNavigation { get; set; }
}
