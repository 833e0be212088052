/*
 * Gives the transportation allowance of one level in one city.
 */
namespace DAL.HR.Entities;

public partial class CityAllowanceLevel
{
    public int CityAllowanceLevelCode { get; set; }

    public int CityCode { get; set; }

    public int LevelCode { get; set; }

    public double TransportationAllowance { get; set; }

    public virtual Cities CityNavigation { get; set; }
}
