/*
 * Social insurance types under a byte code. The edit shape, which GetAll also returns, holds the
 * names, string serial, office data, the three lookup codes the search filters on, the closed flag
 * and the figures the social insurance calculation reads: basic bounds (MinimumBasic, BMAX),
 * employee and company rates (BE, BC), PercentOfSC, and the pool, exemption and insurance-basic
 * rules. The grid shape drops the figures, the list shape keeps the code and "serial - name"
 * labels, and the search shape adds the three lookup filters.
 */
using SharedKernel.Global.Dto;

namespace Models.HR
{
    public class InsuranceTypeDto
    {
        public byte? InsuranceCode { get; set; }
        public string Serial { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string CompanyName { get; set; }
        public string Office { get; set; }
        public string Area { get; set; }
        public byte? MandatoryNationality { get; set; }
        public byte? InsuranceLocal { get; set; }
        public byte? SCCalculateWay { get; set; }
        public bool? Closed { get; set; }
        public double? MinimumBasic { get; set; }
        public double? BMAX { get; set; }
        public double? BE { get; set; }
        public double? BC { get; set; }
        public double? PercentOfSC { get; set; }
        public double? PercentOfPool { get; set; }
        public double? ExemptionPercentage { get; set; }
        public double? MaximumExemption { get; set; }
        public double? MaximumInsuranceBasicSalary { get; set; }
        public double? MinimumInsuranceBasicSalary { get; set; }
    }

    public class InsuranceTypeGridDto
    {
        public byte InsuranceCode { get; set; }
        public string Serial { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string CompanyName { get; set; }
        public string Office { get; set; }
        public string Area { get; set; }
        public byte? MandatoryNationality { get; set; }
        public byte? InsuranceLocal { get; set; }
        public byte? SCCalculateWay { get; set; }
        public bool? Closed { get; set; }
    }

    public class InsuranceTypeListDto
    {
        public byte InsuranceCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class InsuranceTypeAPiSearchDto : QuickSearchDto
    {
        public byte? ShrMandatoryNationality { get; set; }
        public byte? ShrInsuranceLocal { get; set; }
        public byte? ShrSCCalculateWay { get; set; }
    }
}
