/*
 * Describes one salary band for an employee: band code, both names, a nullable tax flag and
 * amount, and an insurable value held as text.
 */
namespace Models.HR.BasicData.Payroll
{
    public class SalaryDetailCustomForEmpDto
    {
        public int BandCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool? Taxable { get; set; }
        public double? Amount { get; set; }
        public string Insurable { get; set; }
    }


}
