/*
 * Lists the general types an employee can belong to, by name and Arabic name.
 */
using System.ComponentModel.DataAnnotations;

namespace DAL.HR.Entities;

public partial class GeneralType
{
    [Key]
    public byte GeneralTypeCode { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }
}
