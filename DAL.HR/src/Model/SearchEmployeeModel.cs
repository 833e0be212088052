/*
 * Employee search: a quick-search text, or the code, division, department and section filters.
 */
using SharedKernel.Global.Dto;

namespace DAL.HR.Model;

public class SearchEmployeeModel : QuickSearchDto
{
    public int? SrchEmployeeCode { get; set; }

    public string SrchDivisionCode { get; set; }

    public string SrchDepartmentCode { get; set; }

    public string SrchSectionCode { get; set; }
}
