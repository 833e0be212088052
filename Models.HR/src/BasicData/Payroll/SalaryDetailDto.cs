/*
 * Represents one salary detail row that ties an employee code to a band code. It carries amounts
 * in base and foreign currency, accumulated amounts, the amount written out in Arabic and English
 * text, and a serial number.
 */
using Models.HR.Personal;

namespace Models.HR.BasicData.Payroll
{
    public class SalaryDetailDto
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
        /// The employee and currency navigations use the list forms, and the band uses BasisDto.
        /// </summary>
        public EmployeeListDto EmployeeCodeNavigation { get; set; }
        public BasisDto BandCodeNavigation { get; set; }
        public CurrencyListDto CurrencyCodeNavigation { get; set; }
    }
}
