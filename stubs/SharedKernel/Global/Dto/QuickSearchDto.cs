// Stand-in for the maker's framework: the search request with quick-search text and paging.
using DALTATO.ExtensionMethods.Paging;

namespace SharedKernel.Global.Dto;

public class QuickSearchDto
{
    public bool IsQuickSearch { get; set; }
    public string SrchQuickSearch { get; set; }
    public PagingRequest PagingRequest { get; set; }

    public void SetSortByCustomColumn(string column, SortDirection direction)
    {
        PagingRequest ??= new PagingRequest();
        PagingRequest.SortBy = column;
        PagingRequest.SortDirection = direction;
    }
}
