/*
 * Pairs a city code and a level code with the transport allowance for that pair.
 */
using SharedKernel.Global.Dto;

namespace Models.HR
{
    public class CityAllowanceLevelDto
    {
        public int? CityAllowanceLevelCode { get; set; }
        public int? CityCode { get; set; }
        public int? LevelCode { get; set; }
        public double TransportationAllowance { get; set; }

    }

}
