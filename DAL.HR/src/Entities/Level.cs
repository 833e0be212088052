/*
 * Lists the levels an employee can hold, by name and Arabic name.
 */
using System.ComponentModel.DataAnnotations;

namespace DAL.HR.Entities;

public partial class Level
{
    [Key]
    public byte LevelCode { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }
}
