// Stand-in for the maker's framework: Gregorian to Hijri dates (Umm al-Qura, or the tabular Hijri calendar outside its range).
using System.Globalization;

namespace SharedKernel.Global.Helper;

public static class DateUtilities
{
    private static readonly UmAlQuraCalendar UmAlQura = new();
    private static readonly HijriCalendar Hijri = new();

    public static string ConvertDateToHijri(this DateTime date)
    {
        Calendar calendar = date >= UmAlQura.MinSupportedDateTime && date <= UmAlQura.MaxSupportedDateTime ? UmAlQura : Hijri;
        return $"{calendar.GetYear(date):0000}/{calendar.GetMonth(date):00}/{calendar.GetDayOfMonth(date):00}";
    }
}
