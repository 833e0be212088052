/*
 * Defines the FluentValidation rules for saving a DayRateDto. Name and Arabic_Name must be
 * non-null and not blank, and must stay within the NameMaxLength and Arabic_NameMaxLength limits.
 * RussianName, Serial and Closed are never checked.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using FluentValidation;
using SharedKernel.HR;
using SharedKernel.Global;
using Models.HR.Resource;

namespace Models.HR
{
    #region SaveOptions
    public class DayRateValidator : AbstractValidator<DayRateDto>
    {
        public DayRateValidator()

        {
            // A whitespace-only name fails NotEmpty. MaximumLength lets null pass, so a null name
            // is rejected only by the NotNull and NotEmpty checks.
            RuleFor(x => x.Name).NotNull().NotEmpty().WithMessage(HRCommonRes.NameRequired).MaximumLength(PropertiesLengthFields.NameMaxLength).WithMessage(string.Format(HRCommonRes.NameExceededMaxLength, PropertiesLengthFields.NameMaxLength));
            RuleFor(x => x.Arabic_Name).NotNull().NotEmpty().WithMessage(HRCommonRes.Arabic_NameRequired).MaximumLength(PropertiesLengthFields.Arabic_NameMaxLength).WithMessage(string.Format(HRCommonRes.Arabic_NameExceededMaxLength, PropertiesLengthFields.Arabic_NameMaxLength));
        }
    }
    #endregion
}
