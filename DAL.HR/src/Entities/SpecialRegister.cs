/*
 * Lists special registers by name and Arabic name, with a nullable Closed flag and a CreateModify
 * audit record.
 */
using SharedKernel.Global.Entities;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.HR.Entities;

public partial class SpecialRegister : IAudit
{
    /// <summary>
    /// The database generates this identity value; as a byte it allows at most 256 codes.
    /// </summary>
    [Key] [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public byte RegisterSheetCode { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }

    public bool? Closed { get; set; }

    public virtual CreateModify Audit { get; set; }
}
