/*
 * Lists faculties under a database-generated short code, with names, a nullable MDT date and an
 * audit record.
 */
using SharedKernel.Global.Entities;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.HR.Entities;

public partial class Faculty : IAudit
{
    /// <summary>
    /// The database assigns this identity value; as a short it ranges from −32768 to 32767.
    /// </summary>
    [Key] [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public short FacultyCode { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }

    public DateTime? MDT { get; set; }

    public virtual CreateModify Audit { get; set; }
}
