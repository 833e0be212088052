/*
 * Declares the contract for document types: GetById takes a byte and returns the list DTO, while
 * Save and Remove take int keys, and the next serial is a string.
 */
using Models.HR;
using SharedKernel.Global.Dto;
using DALTATO.ExtensionMethods.Paging;

namespace BLL.HR._IAppServices;

public interface IDocumentsTypesAppService : ILogData
{
    DocumentsTypesListDto GetById(byte id);

    IList<DocumentsTypesGridDto> GetAll();

    PagingResult<DocumentsTypesGridDto> GetAllSearch(QuickSearchDto search);

    IList<DocumentsTypesListDto> GetList();

    int Save(DocumentsTypesDto model, int? id);

    int Remove(int id);

    string GetNextSerial();
}
