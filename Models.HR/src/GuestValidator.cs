/*
 * Defines the FluentValidation rules for saving a GuestDto. Name and Arabic_Name must be non-null
 * and not blank, and must stay within the NameMaxLength and Arabic_NameMaxLength limits. Categ is
 * never checked.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using FluentValidation;
using SharedKernel.HR;
using SharedKernel.Global;
using Models.HR.Resource;


namespace Models.HR
{
    #region BusinessValidator
    public class GuestValidator : AbstractValidator<GuestDto>
    {
        public GuestValidator()

        {
            // NotEmpty fails on a whitespace-only string. MaximumLength lets null through, so null
            // names are caught only by the presence checks before it.
            RuleFor(x => x.Name).NotNull().NotEmpty().WithMessage(HRCommonRes.NameRequired).MaximumLength(PropertiesLengthFields.NameMaxLength).WithMessage(string.Format(HRCommonRes.NameExceededMaxLength, PropertiesLengthFields.NameMaxLength));
            RuleFor(x => x.Arabic_Name).NotNull().NotEmpty().WithMessage(HRCommonRes.Arabic_NameRequired).MaximumLength(PropertiesLengthFields.Arabic_NameMaxLength).WithMessage(string.Format(HRCommonRes.Arabic_NameExceededMaxLength, PropertiesLengthFields.Arabic_NameMaxLength));
        }
    }
    #endregion
}
