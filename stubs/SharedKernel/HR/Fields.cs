// Stand-in for the maker's framework: shared column lengths, schema name and collection helpers.
namespace SharedKernel.HR;

public static class PropertiesLengthFields
{
    public const int NameMaxLength = 150;
    public const int Arabic_NameMaxLength = 150;
    public const int NameMaxLength250 = 250;
    public const int Arabic_NameMaxLength250 = 250;
    public const int NameMaxLength1000 = 1000;
    public const int Arabic_NameMaxLength1000 = 1000;
    public const int TitleMaxLength = 150;
    public const int TitleMaxLength50 = 50;
    public const int TitleMaxLength250 = 250;
    public const int _2_ = 2;
    public const int _10_ = 10;
    public const int _20_ = 20;
    public const int _50_ = 50;
    public const int _60_ = 60;
    public const int _100_ = 100;
    public const int _150_ = 150;
    public const int _255_ = 255;
}

public static class DatabaseSettingsFields
{
    public const string Schema_dbo = "dbo";
}

public static class HelperFunctions
{
    /// <summary>The largest value, or the default (0) when there is none.</summary>
    public static T GetMaxOfCollection<T>(this IEnumerable<T> values) => values.DefaultIfEmpty().Max();
}
