/*
 * Rejects a SpecializationDto unless Name and Arabic_Name are both present, not blank, and within
 * their separate length caps from PropertiesLengthFields. No other field is checked.
 */
using FluentValidation;
using SharedKernel.HR;
using Models.HR.Resource;

namespace Models.HR
{
    public class SpecializationValidator : AbstractValidator<SpecializationDto>
    {
        /// <summary>
        /// The resource text and the formatted length message are fixed when the validator is
        /// built, so an instance that is kept and reused keeps those same strings.
        /// </summary>
        public SpecializationValidator()
        {
          RuleFor(x => x.Name)
            .NotNull().WithMessage(HRCommonRes.NameRequired)
            .NotEmpty().WithMessage(HRCommonRes.NameRequired)
            .MaximumLength(PropertiesLengthFields.NameMaxLength).WithMessage(string.Format(HRCommonRes.NameExceededMaxLength, PropertiesLengthFields.NameMaxLength));

          RuleFor(x => x.Arabic_Name)
             .NotNull().WithMessage(HRCommonRes.Arabic_NameRequired)
             .NotEmpty().WithMessage(HRCommonRes.Arabic_NameRequired)
             .MaximumLength(PropertiesLengthFields.Arabic_NameMaxLength).WithMessage(string.Format(HRCommonRes.Arabic_NameExceededMaxLength,PropertiesLengthFields.Arabic_NameMaxLength));
        }
    }
}
