/*
 * Extends QuickSearchDto with optional search filters: a year, name and Arabic-name text, and two
 * dates.
 */
using SharedKernel.Global.Dto;
using System;


namespace Models.HR
{
    public class HRSearchDto : QuickSearchDto
    {
        public int? MyYear { get; set; }
        public string NameSrch { get; set; }
        public string Arabic_NameSrch { get; set; }
        public DateTime? SrchDayDateH { get; set; }
        public DateTime? SrchDayDate { get; set; }
    }
}
