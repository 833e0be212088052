// Stand-in for the maker's framework: the audit stamp a controller puts on a DTO.
namespace SharedKernel.Global.Dto;

public class CreateModifyDto
{
    public int CreatedBy { get; set; }
    public DateTime CreationDate { get; set; }
    public int? ModifiedBy { get; set; }
    public DateTime? ModificationDate { get; set; }

    public static CreateModifyDto CreateFactory(int actionBy, DateTime actionDate, FillOptions option = FillOptions.Create)
    {
        return option == FillOptions.Create
            ? new CreateModifyDto { CreatedBy = actionBy, CreationDate = actionDate }
            : new CreateModifyDto { ModifiedBy = actionBy, ModificationDate = actionDate };
    }
}
