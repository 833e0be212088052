/*
 * Checks a BusDirectionsDto only on its names: both are required and each is capped by its own
 * PropertiesLengthFields limit. FormOrTo and the code pass through unchecked.
 */
using FluentValidation;
using SharedKernel.HR;
using Models.HR.Resource;

namespace Models.HR
{
    public class BusDirectionsValidator : AbstractValidator<BusDirectionsDto>
    {
        public BusDirectionsValidator()
        {
          // A null name fails here without throwing an error. The length check skips null values,
          // so only the required message applies.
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
