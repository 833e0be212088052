// Stand-in for the maker's framework: fixed lookups of salary bands (insurable kind and effect).
namespace SharedKernel.Global.Dto;

public static class LookupResources
{
    public static List<LookupDto> GetInsurable() => new()
    {
        new LookupDto { LookupCode = 0, LookupCodeString = "B", LookupName = "Basic" },
        new LookupDto { LookupCode = 1, LookupCodeString = "N", LookupName = "Not insurable" },
        new LookupDto { LookupCode = 2, LookupCodeString = "V", LookupName = "Variable" },
    };

    public static List<LookupDto> GetEffect() => new()
    {
        new LookupDto { LookupCode = 1, LookupName = "Income" },
        new LookupDto { LookupCode = -1, LookupName = "Deduction" },
    };
}
