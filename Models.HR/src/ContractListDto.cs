/*
 * Holds a contract row for list views: code, both names, the period, and period and probation
 * lengths in days, all nullable.
 */

namespace Models.HR
{
  public  class ContractListDto
    {
        public byte? ContractCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public byte? Period { get; set; }
        public int? PeriodDurationByDays { get; set; }
        public int? ProbationDurationByDays { get; set; }
    }
}
