/*
 * Validates the two names of a UniversityDto. Each name must be non-null, not blank, and no longer
 * than its own cap, while Serial and the code are not checked.
 */
using FluentValidation;
using SharedKernel.HR;
using Models.HR.Resource;

namespace Models.HR
{
    public class UniversityValidator : AbstractValidator<UniversityDto>
    {
        public UniversityValidator()
        {
          // Each rule chain checks NotNull, then NotEmpty, then MaximumLength on the same value.
          // NotEmpty also fails on text that is only whitespace.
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
