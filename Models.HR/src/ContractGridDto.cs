/*
 * Holds one contract row for the grid view. Unlike the list shape, ContractCode and FixedTerm are
 * non-nullable, so every row carries both. Probation is a double, while ProbationDurationByDays
 * counts whole days.
 */


namespace Models.HR
{
  public  class ContractGridDto
    {
        public byte ContractCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public byte? Serial { get; set; }
        public byte? Period { get; set; }
        public double? Probation { get; set; }
        public int? ProbationDurationByDays { get; set; }
        public bool FixedTerm { get; set; }
        public bool? Closed { get; set; }
        public int? ContractGroupCode { get; set; }
        public int? MappingCode { get; set; }
    }
}
