/*
 * Validates a CentralVacationTypeDto by requiring its English and Arabic names within their length
 * caps. The Closed flag, Serial and the VacationTypeNavigation entries are not checked.
 */
using FluentValidation;
using SharedKernel.HR;
using Models.HR.Resource;

namespace Models.HR
{
    public class CentralVacationTypeValidator : AbstractValidator<CentralVacationTypeDto>
    {
        /// <summary>
        /// Both rule chains are registered once here. The message strings are read and formatted at
        /// this point, not on each call.
        /// </summary>
        public CentralVacationTypeValidator()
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
