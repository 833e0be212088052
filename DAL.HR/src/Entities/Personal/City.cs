namespace DAL.HR.Entities.Personal;

/// <summary>
/// City: Cities
///
/// جدول المدن
/// </summary>
public partial class City
{
    /// <summary>
    /// CityCode: tpk: رقم المدينة
    /// </summary>
    public int CityCode { get; set; }

    /// <summary>
    /// Name: nvarchar(50): الإسم
    /// </summary>
    public required string Name { get; set; }

    /// <summary>
    /// Arabic_Name: nvarchar(50): الاسم عربي
    /// </summary>
    public required string Arabic_Name { get; set; }

    /// <summary>
    /// CountryCode: fk:  رقم البلد
    /// </summary>
    public int CountryCode { get; set; }
}
