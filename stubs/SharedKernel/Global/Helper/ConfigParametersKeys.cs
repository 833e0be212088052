// Stand-in for the maker's framework: keys of the ConfigParameter table.
namespace SharedKernel.Global.Helper;

public enum ConfigParametersKeys
{
    WFShowHijriDate,
}
