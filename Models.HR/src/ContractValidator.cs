/*
 * Defines the FluentValidation rules a ContractDto must pass: Name and Arabic_Name must be present
 * and not blank, and must stay within the ...MaxLength1000 limits from PropertiesLengthFields. No
 * other field is checked.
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
    public class ContractValidator : AbstractValidator<ContractDto>
    {
        public ContractValidator()

        {
            // NotEmpty also rejects an empty or whitespace-only string. MaximumLength counts
            // characters and lets null pass, so null values are caught only by the first two
            // checks.
            RuleFor(x => x.Name).NotNull().NotEmpty().WithMessage(HRCommonRes.NameRequired).MaximumLength(PropertiesLengthFields.NameMaxLength1000).WithMessage(string.Format(HRCommonRes.NameExceededMaxLength, PropertiesLengthFields.NameMaxLength1000));
            RuleFor(x => x.Arabic_Name).NotNull().NotEmpty().WithMessage(HRCommonRes.Arabic_NameRequired).MaximumLength(PropertiesLengthFields.Arabic_NameMaxLength1000).WithMessage(string.Format(HRCommonRes.Arabic_NameExceededMaxLength, PropertiesLengthFields.Arabic_NameMaxLength1000));
        }
    }
    #endregion
}
