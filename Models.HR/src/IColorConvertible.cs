/*
 * Lets a type expose a numeric MYColor alongside text colour and background colour values.
 */
using Models.HR.BasicData.Payroll;

namespace Models.HR
{
    public interface IColorConvertible
    {
        double? MYColor { get; set; }
        string? Color { get; set; }
        string? BackgroundColor { get; set; }
    }
}
