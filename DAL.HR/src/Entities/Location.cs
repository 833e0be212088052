/*
 * Lists the work locations of employees, by name and Arabic name.
 */
using System.ComponentModel.DataAnnotations;

namespace DAL.HR.Entities;

public partial class Location
{
    [Key]
    public byte LocationCode { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }
}
