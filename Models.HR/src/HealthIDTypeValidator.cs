/*
 * Defines the FluentValidation rules for saving a HealthIDTypeDto. Name and Arabic_Name must be
 * non-null and not blank, and must stay within the NameMaxLength and Arabic_NameMaxLength limits.
 * Closed is a plain bool and needs no check.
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
    public class HealthIDTypeValidator : AbstractValidator<HealthIDTypeDto>
    {
        public HealthIDTypeValidator()

        {
            // A whitespace-only name fails NotEmpty. MaximumLength counts characters and skips
            // null values, which are left to the presence checks.
            RuleFor(x => x.Name).NotNull().NotEmpty().WithMessage(HRCommonRes.NameRequired).MaximumLength(PropertiesLengthFields.NameMaxLength).WithMessage(string.Format(HRCommonRes.NameExceededMaxLength, PropertiesLengthFields.NameMaxLength));
            RuleFor(x => x.Arabic_Name).NotNull().NotEmpty().WithMessage(HRCommonRes.Arabic_NameRequired).MaximumLength(PropertiesLengthFields.Arabic_NameMaxLength).WithMessage(string.Format(HRCommonRes.Arabic_NameExceededMaxLength, PropertiesLengthFields.Arabic_NameMaxLength));
        }
    }
    #endregion
}
