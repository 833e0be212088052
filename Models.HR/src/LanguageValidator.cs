/*
 * Validates a LanguageDto by requiring both names and capping their length. The two RuleFor chains
 * run independently, so one LanguageDto can fail on both names in a single result.
 */
using FluentValidation;
using SharedKernel.HR;
using Models.HR.Resource;

namespace Models.HR
{
    public class LanguageValidator : AbstractValidator<LanguageDto>
    {
        public LanguageValidator()
        {
          // A name of only whitespace fails NotEmpty. A null name passes MaximumLength, because
          // that check skips null values.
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
