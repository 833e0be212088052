/*
 * Places a department under one division through DivisionCode and its navigation, and groups the
 * sections and employees that belong to it.
 */
using System.Collections.Generic;

namespace DAL.HR.Entities;

public partial class Department
{
    public string DepartmentCode { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }

    public string DivisionCode { get; set; }

    public bool? Closed { get; set; }

    public string TempSort { get; set; }

    /// <summary>
    /// A plain number with no navigation property, so it loads no employee.
    /// </summary>
    public int? ManagerCode { get; set; }

    public virtual Division DivisionCodeNavigation { get; set; }

    /// <summary>
    /// Both collections start empty, so they are never null on a new instance.
    /// </summary>
    public virtual ICollection<Section> Sections { get; set; } = new List<Section>();
    public virtual ICollection<Employee> Employees { get; set; } = new List<Employee>();
}
