// Stand-in for the maker's framework: marks entity members that an update must leave as stored.
namespace SharedKernel.HR.Helper;

[AttributeUsage(AttributeTargets.Property)]
public class IgnoreUpdateAttribute : Attribute
{
}
