/*
 * Carries central vacation types in three shapes. The edit shape holds the names, serial, closed
 * flag, audit data and a list of VacationTypeDto entries. The grid shape drops the audit data and
 * the list, and the list shape keeps only the code and names.
 */
using SharedKernel.Global.Dto;
using System.Collections.Generic;

namespace Models.HR
{
    public class CentralVacationTypeDto
    {
        public int? VacationCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string Serial { get; set; }
        public bool? Closed { get; set; }
        public CreateModifyDto Audit { get; set; }
        /// <summary>
        /// This list starts as null, not as an empty list, because it has no initialiser.
        /// </summary>
        public List<VacationTypeDto> VacationTypeNavigation { get; set; }
    }

    public class CentralVacationTypeListDto
    {
        public int VacationCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
    public class CentralVacationTypeGridDto
    {
        public int VacationCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string Serial { get; set; }
        public bool? Closed { get; set; }

    }
}
