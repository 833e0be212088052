/*
 * List row for holidays. Serial and OnlyReligionCode are non-nullable here, while the edit and
 * grid shapes allow a missing religion code.
 */
using System;


namespace Models.HR
{
    public class HolidaysMapListDto
    {
        public long Serial { get; set; }
        public DateTime? DayDate { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public byte Type { get; set; }
        public int MyYear { get; set; }
        public byte OnlyReligionCode { get; set; }
        public string DayDateHijri { get; set; }
    }
}
