/*
 * Checks a GeneralTerminatedReasonDto before saving. Only null is rejected for Name, Serial and
 * Arabic_Name: an empty string passes, and length is not limited here.
 */
using Microsoft.EntityFrameworkCore;
using Models.HR.Resource;
using FluentValidation;
using SharedKernel.HR;
using SharedKernel.Global;

namespace Models.HR
{
    #region SaveOptions
    public class GeneralTerminatedReasonValidator : AbstractValidator<GeneralTerminatedReasonDto>
    {
        public GeneralTerminatedReasonValidator()

        {
            RuleFor(x => x.Name).NotNull().WithMessage(ValidatorRes.NameMsg);
            // Serial is required here, unlike in the other validators.
            RuleFor(x => x.Serial).NotNull().WithMessage(ValidatorRes.SerialIsRequiredMsg);
            RuleFor(x => x.Arabic_Name).NotNull().WithMessage(ValidatorRes.ArabicNameMsg);
        }
    }
    #endregion
}
