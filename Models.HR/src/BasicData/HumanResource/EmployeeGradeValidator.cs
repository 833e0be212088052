/*
 * Validates an EmployeeGradeDto. Both the English and Arabic names must be present and no longer
 * than the shared maximum lengths, and each failure reports a localized resource message.
 */
using FluentValidation;
using Models.HR.Resource;
using SharedKernel.HR;
using System.ComponentModel.DataAnnotations;

namespace Models.HR.BasicData.HumanResource
{
    public class EmployeeGradeValidator : AbstractValidator<EmployeeGradeDto>
    {
        public EmployeeGradeValidator()
        {
            // WithMessage applies only to the rule just before it. A null name therefore gets
            // FluentValidation's default NotNull message, and an empty one gets NameRequired. The
            // length message is formatted once, when the validator is built.
            RuleFor(x => x.Name)
                .NotNull()
                .NotEmpty()
                .WithMessage(HRCommonRes.NameRequired)
                .MaximumLength(PropertiesLengthFields.NameMaxLength)
                .WithMessage(string.Format(HRCommonRes.NameExceededMaxLength,PropertiesLengthFields.NameMaxLength));

            // The Arabic name is checked the same way, against its own length limit and messages.
            RuleFor(x => x.Arabic_Name)
                .NotNull()
                .NotEmpty()
                .WithMessage(HRCommonRes.Arabic_NameRequired)
                .MaximumLength(PropertiesLengthFields.Arabic_NameMaxLength)
                .WithMessage(string.Format(HRCommonRes.Arabic_NameExceededMaxLength, PropertiesLengthFields.Arabic_NameMaxLength));
        }
    }
}
