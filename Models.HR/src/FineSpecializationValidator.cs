/*
 * Checks a FineSpecializationDto by requiring both its English and its Arabic name and capping
 * each name's length. Each name has its own rule, so a failure on one name never hides a failure
 * on the other.
 */
using FluentValidation;
using SharedKernel.HR;
using SharedKernel.Global.Dto;
using Models.HR.Resource;

namespace Models.HR
{
    public class FineSpecializationValidator : AbstractValidator<FineSpecializationDto>
    {        
        public  FineSpecializationValidator()
        {
          // NotEmpty also rejects a name made only of whitespace. MaximumLength skips null, so a
          // missing name is reported only through NameRequired.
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
