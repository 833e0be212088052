// Stand-in for the maker's framework: audit column names, SQL types and defaults (accepted by SQL Server and PostgreSQL), options and languages.
namespace SharedKernel.Global;

public static class PropertiesColumnNameSQL
{
    public const string ColumnCreatedBy = "CreatedBy";
    public const string ColumnModifiedBy = "ModifiedBy";
    public const string ColumnCreationDate = "CreationDate";
    public const string ColumnModificationDate = "ModificationDate";
    public const string ColumnMDT = "MDT";
}

public static class PropertiesDataTypeSQL
{
    public const string DataTypeDateTime = "datetime";
}

public static class PropertiesDefaultValueSQL
{
    public const string _0_ = "'0'";
    public const string _1_ = "'1'";
    public const string GetDateFunctionSQL = "CURRENT_TIMESTAMP";
}

public enum FillOptions
{
    Create,
    Modify,
}

public static class Languages
{
    public const int Arabic = (int)DALTATO.Framework.Language.Ar;
    public const int English = (int)DALTATO.Framework.Language.En;
}
