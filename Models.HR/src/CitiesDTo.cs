/*
 * Carries city records. The edit shape holds the names, a city-wide transport allowance, bus
 * flags, a bus direction code, mapping and serial numbers, audit data, and per-level allowances as
 * CityAllowanceLevelDto entries. The list and grid shapes keep the code and names, and the grid
 * also keeps the serial.
 */
using SharedKernel.Global.Dto;
using System.Collections.Generic;

namespace Models.HR
{
    public class CitiesDto
    {
        public int? CityCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        /// <summary>
        /// This allowance is nullable at city level, whereas each CityAllowanceLevelDto holds a
        /// non-nullable allowance.
        /// </summary>
        public double? TransportationAllowance { get; set; }
        public bool OutofBusSystem { get; set; }
        public bool Transportation2 { get; set; }
        public byte? BusDirectionCode { get; set; }
        public int? MappingCode { get; set; }
        public int? Serial { get; set; }
        public CreateModifyDto Audit { get; set; }
        /// <summary>
        /// This list starts as null because it has no initialiser.
        /// </summary>
        public List<CityAllowanceLevelDto> CityAllowanceLevelNavigation { get; set; }


    }

    public class CitiesListDto
    {
        public int CityCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
    public class CitiesGridDto
    {
        public int CityCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public int? Serial { get; set; }
    }
}
