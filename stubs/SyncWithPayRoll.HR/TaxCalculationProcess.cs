// Stand-in for the payroll program: salary tax by the Egyptian brackets of 2023 (Law 30/2023), yearly:
// 0-40,000 at 0%; 40,000-55,000 at 10%; 55,000-70,000 at 15%; 70,000-200,000 at 20%;
// 200,000-400,000 at 22.5%; 400,000-1,200,000 at 25%; above 1,200,000 at 27.5%.
namespace SyncWithPayRoll.HR;

public class TaxCalculationProcess
{
    private static readonly (double Upper, double Rate)[] Brackets =
    {
        (40_000, 0), (55_000, 0.10), (70_000, 0.15), (200_000, 0.20),
        (400_000, 0.225), (1_200_000, 0.25), (double.MaxValue, 0.275),
    };

    private readonly double _monthlyTaxableAmount;

    public TaxCalculationProcess(double monthlyTaxableAmount)
    {
        _monthlyTaxableAmount = monthlyTaxableAmount;
    }

    /// <summary>Yearly tax on twelve times the monthly taxable amount.</summary>
    public double CalcMonthlyTaxes()
    {
        var yearly = _monthlyTaxableAmount * 12;
        double tax = 0, lower = 0;
        foreach (var (upper, rate) in Brackets)
        {
            if (yearly <= lower)
            {
                break;
            }
            tax += (Math.Min(yearly, upper) - lower) * rate;
            lower = upper;
        }
        return tax;
    }
}
