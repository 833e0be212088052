/*
 * Edit shape for one holiday entry: a nullable long serial, the Gregorian date, the Hijri date
 * held as a string, both names, a byte type, the year, an optional religion code, and audit data.
 */
using System;
using SharedKernel.Global.Dto;


namespace Models.HR
{
    public class HolidaysMapDto
    {
        public long? Serial { get; set; }
        public DateTime? DayDate { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public byte Type { get; set; }
        public int MyYear { get; set; }
        public byte? OnlyReligionCode { get; set; }
        public string DayDateHijri { get; set; }
        public CreateModifyDto Audit { get; set; }
    }
}
