/*
 * Grid row for holidays. Besides the list fields, it can carry the related religion in
 * ReligionNavigation alongside the optional OnlyReligionCode.
 */
using System;


namespace Models.HR
{
    public class HolidaysMapGridDto
    {
        public long Serial { get; set; }
        public DateTime? DayDate { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public byte Type { get; set; }
        public int MyYear { get; set; }
        public byte? OnlyReligionCode { get; set; }
        public string DayDateHijri { get; set; }
        public ReligionDto ReligionNavigation { get; set; }
    }
}
