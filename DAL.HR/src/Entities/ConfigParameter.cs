/*
 * One configuration setting: a key and its value as text.
 */
using System.ComponentModel.DataAnnotations;

namespace DAL.HR.Entities;

public partial class ConfigParameter
{
    [Key]
    public string ConfigKey { get; set; }

    public string ConfigValue { get; set; }
}
