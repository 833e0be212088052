/*
 * Lists document types with a serial, names, a central code, a nullable MDT date and an audit
 * record.
 */
using SharedKernel.Global.Entities;
using System;
using System.ComponentModel.DataAnnotations;

namespace DAL.HR.Entities;

public partial class DocumentsTypes : IAudit
{
    [Key]
    public int DocumentTypeCode { get; set; }

    public string Serial { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }

    public int? CentralCode { get; set; }

    public DateTime? MDT { get; set; }

    public virtual CreateModify Audit { get; set; }
}
