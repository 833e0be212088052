/*
 * One closed payroll period (month) of a year, with the date it was closed.
 */
using System;

namespace DAL.HR.Entities;

public partial class Closing
{
    public byte Period { get; set; }

    public int Pyear { get; set; }

    public DateTime? CloseDate { get; set; }
}
