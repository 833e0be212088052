/*
 * Checks a CitiesDto only on Name and Arabic_Name, each required and length-capped. The allowance,
 * the bus fields and the per-level entries are accepted as given.
 */
using FluentValidation;
using SharedKernel.HR;
using Models.HR.Resource;

namespace Models.HR
{
    public class CitiesValidator : AbstractValidator<CitiesDto>
    {
        public CitiesValidator()
        {
          // A name of only whitespace fails NotEmpty. A null name is reported through NameRequired
          // and is skipped by the length check.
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
