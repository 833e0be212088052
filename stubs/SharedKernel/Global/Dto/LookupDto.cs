// Stand-in for the maker's framework: one code-and-name row of a lookup list.
namespace SharedKernel.Global.Dto;

public class LookupDto
{
    public int LookupCode { get; set; }
    public string LookupCodeString { get; set; }
    public string LookupName { get; set; }
}
