/*
 * Grid form of a salary detail row. It has the same employee and band keys, currency amounts,
 * accumulated values, text amounts and serial number as SalaryDetailDto.
 */
using Models.HR.Personal;

namespace Models.HR.BasicData.Payroll
{
    public class SalaryDetailGridDto
    {
        public int EmployeeCode { get; set; }
        public int BandCode { get; set; }
        public double? Amount { get; set; }
        public byte? CurrencyCode { get; set; }
        public double? CurrencyAmount { get; set; }
        public double? AmountAcc { get; set; }
        public double? CurrencyAmountAcc { get; set; }
        public double? TempChangeValue { get; set; }
        public string ArabicAmount { get; set; }
        public int? CalculateNumber { get; set; }
        public string EnglishAmount { get; set; }
        public int SerialAuto { get; set; }
        public string SpecialCostCenter { get; set; }
        /// <summary>
        /// These navigations differ from SalaryDetailDto: employee and currency use grid forms
        /// rather than list forms, and the band still uses BasisDto.
        /// </summary>
        public EmployeeGridDto EmployeeCodeNavigation { get; set; }
        public BasisDto BandCodeNavigation { get; set; }
        public CurrencyGridDto CurrencyCodeNavigation { get; set; }
    }
}
