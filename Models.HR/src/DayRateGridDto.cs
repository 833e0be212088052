/*
 * Grid row for day rates. It has the edit shape's fields without audit data or linked vacation
 * types, and its code is non-nullable.
 */
using System;

namespace Models.HR
{
    public class DayRateGridDto
    {
        public byte DayRateCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string Serial { get; set; }
        public string RussianName { get; set; }
        public Boolean? Closed { get; set; }
     
    }
}
