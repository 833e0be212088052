/*
 * One official holiday of a year: its date with the Hijri text beside it, names, a type, the only
 * religion it applies to when set, and an audit record.
 */
using SharedKernel.Global.Entities;
using System;
using System.ComponentModel.DataAnnotations;

namespace DAL.HR.Entities;

public partial class HolidaysMap : IAudit
{
    [Key]
    public long Serial { get; set; }

    public DateTime? DayDate { get; set; }

    public string DayDateHijri { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }

    public byte Type { get; set; }

    public int MyYear { get; set; }

    public byte? OnlyReligionCode { get; set; }

    public virtual CreateModify Audit { get; set; }

    public virtual Religion ReligionNavigation { get; set; }
}
