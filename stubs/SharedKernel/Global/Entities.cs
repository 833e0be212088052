// Stand-in for the maker's framework: audit stamps and the security user entity.
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SharedKernel.Global.Entities;

public interface IAudit
{
    CreateModify Audit { get; set; }
}

public interface IAuditNavigation
{
    CreateModifyNavigation AuditNavigation { get; set; }
}

public class CreateModify
{
    public int CreatedBy { get; set; }
    public DateTime CreationDate { get; set; }
    public int? ModifiedBy { get; set; }
    public DateTime? ModificationDate { get; set; }
}

public class CreateModifyNavigation : CreateModify
{
    [ForeignKey(nameof(CreatedBy))]
    public SecurityUser CreatorUserCodeNavigation { get; set; }
    [ForeignKey(nameof(ModifiedBy))]
    public SecurityUser ModifierUserCodeNavigation { get; set; }
}

public class SecurityUser
{
    [Key]
    public int SecurityUserCode { get; set; }
    public string? Name { get; set; }
    public string? Arabic_Name { get; set; }
    public int? EmployeeCode { get; set; }
}
