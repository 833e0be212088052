/*
 * Carries a day rate for editing: its code, three name fields, a string serial, a closed flag,
 * audit data, and the vacation types linked to it through VacationTypeNavigation.
 */
using System.Collections.Generic;
using SharedKernel.Global.Dto;


namespace Models.HR
{
    public class DayRateDto
    {
        public byte? DayRateCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string RussianName { get; set; }
        public string Serial { get; set; }
        public bool? Closed { get; set; }
        public CreateModifyDto Audit { get; set; }

        public List<VacationTypeDto> VacationTypeNavigation { get; set; }
    }
}
