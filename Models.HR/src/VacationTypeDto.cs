/*
 * Carries vacation types. The edit shape, also listed under a day rate or a central vacation type,
 * holds the names, a string serial, the central type and day rate codes, and audit data.
 * IVacationTypeAppService, which nothing implements yet, names the grid and list shapes, so they
 * are declared without members.
 */
using SharedKernel.Global.Dto;

namespace Models.HR
{
    public class VacationTypeDto
    {
        public byte? VacationCode { get; set; }
        public string Serial { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public int? CentralVacationCode { get; set; }
        public byte? DayRateCode { get; set; }
        public CreateModifyDto Audit { get; set; }
    }

    public class VacationTypeGridDto
    {
    }

    public class VacationTypeListDto
    {
    }
}
