/*
 * Defines the FluentValidation rules for saving a HealthInsuranceTypeDto. Name and Arabic_Name
 * must be non-null and not blank, and must stay within the ...MaxLength250 limits. The rows in
 * HealthInsuranceFamilyNavigation are not validated here.
 */
using Microsoft.EntityFrameworkCore;
using FluentValidation;
using Models.HR.Resource;

using SharedKernel.HR;
using SharedKernel.Global;


namespace Models.HR
{
    #region SaveOptions
    public class HealthInsuranceTypeValidator : AbstractValidator<HealthInsuranceTypeDto>
    {
        public HealthInsuranceTypeValidator()

        {
            // NotEmpty rejects a whitespace-only string. MaximumLength lets null through, leaving
            // null names to the NotNull and NotEmpty checks.
            RuleFor(x => x.Name).NotNull().NotEmpty().WithMessage(HRCommonRes.NameRequired).MaximumLength(PropertiesLengthFields.NameMaxLength250).WithMessage(string.Format(HRCommonRes.NameExceededMaxLength, PropertiesLengthFields.NameMaxLength250));
            RuleFor(x => x.Arabic_Name).NotNull().NotEmpty().WithMessage(HRCommonRes.Arabic_NameRequired).MaximumLength(PropertiesLengthFields.Arabic_NameMaxLength250).WithMessage(string.Format(HRCommonRes.Arabic_NameExceededMaxLength, PropertiesLengthFields.Arabic_NameMaxLength250));


        }
    }
    #endregion
}
