/*
 * Salary bands (basis), keyed by band code. The edit shape holds both names, the taxable flag, the
 * insurable kind (B, N or V), the system effect code, the basic, insurance-basic-salary and closed
 * flags, the payment system and 2023 tax total codes, and audit data; the save shape adds IsAdd,
 * which tells an add from an edit. The grid shape holds the "code-name" label with the insurable
 * and effect codes and their names, the list shape the label with the taxable and insurable
 * values, and the search shape the band, effect and insurable filters.
 */
using SharedKernel.Global.Dto;

namespace Models.HR
{
    public class BasisDto
    {
        public int BandCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool? Taxable { get; set; }
        public string Insurable { get; set; }
        public int? SystemEffect { get; set; }
        public bool? Basic { get; set; }
        public bool? InsuranceBasicSalary { get; set; }
        public bool? Closed { get; set; }
        public byte? SystemPaymentCode { get; set; }
        public string TaxTotal2023Code { get; set; }
        public CreateModifyDto Audit { get; set; }
    }

    public class BasisSaveDto
    {
        public bool IsAdd { get; set; }
        public int? BandCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool? Taxable { get; set; }
        public string Insurable { get; set; }
        public int? SystemEffect { get; set; }
        public bool? Basic { get; set; }
        public bool? InsuranceBasicSalary { get; set; }
        public bool? Closed { get; set; }
        public byte? SystemPaymentCode { get; set; }
        public string TaxTotal2023Code { get; set; }
        public CreateModifyDto Audit { get; set; }
    }

    public class BasisGridDto
    {
        public int BandCode { get; set; }
        public string BandName { get; set; }
        public bool? Taxable { get; set; }
        public string Insurable { get; set; }
        public string InsurableName { get; set; }
        public int? SystemEffect { get; set; }
        public string SystemEffectName { get; set; }
        public bool Closed { get; set; }
    }

    public class BasisListDto
    {
        public int BandCode { get; set; }
        public string BandName { get; set; }
        public bool Taxable { get; set; }
        public string Insurable { get; set; }
    }

    public class BasisSearchDto : QuickSearchDto
    {
        public int? SrcBandCode { get; set; }
        public int? SrcSystemEffect { get; set; }
        public string SrcInsurable { get; set; }
    }
}
