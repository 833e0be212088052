/*
 * Defines the FluentValidation rules for saving a HolidaysMapDto. Only Name and Arabic_Name are
 * checked: both must be non-null and not blank, and must stay within their length limits. Dates,
 * Type, MyYear and the religion code are never checked.
 */
using FluentValidation;
using Models.HR.Resource;
using SharedKernel.Global;
using SharedKernel.HR;

namespace Models.HR
{
    #region SaveOptions
    public class HolidaysMapValidator : AbstractValidator<HolidaysMapDto>
    {
        public HolidaysMapValidator()

        {
            // A whitespace-only name fails NotEmpty. MaximumLength lets null pass, so null names
            // are rejected only by the presence checks.
            RuleFor(x => x.Name).NotNull().NotEmpty().WithMessage(HRCommonRes.NameRequired).MaximumLength(PropertiesLengthFields.NameMaxLength).WithMessage(string.Format(HRCommonRes.NameExceededMaxLength, PropertiesLengthFields.NameMaxLength));
            RuleFor(x => x.Arabic_Name).NotNull().NotEmpty().WithMessage(HRCommonRes.Arabic_NameRequired).MaximumLength(PropertiesLengthFields.Arabic_NameMaxLength).WithMessage(string.Format(HRCommonRes.Arabic_NameExceededMaxLength, PropertiesLengthFields.Arabic_NameMaxLength));
        }
    }
    #endregion
}
