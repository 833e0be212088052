/*
 * Lists the positions (jobs) an employee can hold, under a text code, by name and Arabic name.
 */
using System.ComponentModel.DataAnnotations;

namespace DAL.HR.Entities;

public partial class Position
{
    [Key]
    public string PositionCode { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }
}
