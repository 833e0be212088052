// Stand-in for the maker's framework: shared message texts.
namespace SharedKernel.Global.Resource;

public static class CommonRes
{
    public static string DataNotEditable => "This data can not be edited.";
}
