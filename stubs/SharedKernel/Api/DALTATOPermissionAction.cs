// Stand-in for the maker's framework: permission attribute; holds its codes and lets every request through.
namespace SharedKernel.Global.Filters;

[AttributeUsage(AttributeTargets.Method | AttributeTargets.Class, AllowMultiple = true)]
public class DALTATOPermissionAction : Attribute
{
    public DALTATOPermissionAction(params int[] codes)
    {
        Codes = codes;
    }

    public int[] Codes { get; }
}
