/*
 * Defines the FluentValidation rules for saving a DocumentsTypesDto. Name and Arabic_Name must be
 * non-null and not blank, and must stay within the NameMaxLength and Arabic_NameMaxLength limits.
 * CentralCode, Serial and MDT are not checked, so any value passes for them.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using FluentValidation;
using SharedKernel.HR;
using SharedKernel.Global;
using Models.HR.Resource;

namespace Models.HR
{
    #region SaveOptions
    public class DocumentsTypesValidator : AbstractValidator<DocumentsTypesDto>
    {
        public DocumentsTypesValidator()

        {
            // NotEmpty rejects an empty or whitespace-only string. MaximumLength ignores null,
            // leaving null names to the two presence checks before it.
            RuleFor(x => x.Name).NotNull().NotEmpty().WithMessage(HRCommonRes.NameRequired).MaximumLength(PropertiesLengthFields.NameMaxLength).WithMessage(string.Format(HRCommonRes.NameExceededMaxLength, PropertiesLengthFields.NameMaxLength));
            RuleFor(x => x.Arabic_Name).NotNull().NotEmpty().WithMessage(HRCommonRes.Arabic_NameRequired).MaximumLength(PropertiesLengthFields.Arabic_NameMaxLength).WithMessage(string.Format(HRCommonRes.Arabic_NameExceededMaxLength, PropertiesLengthFields.Arabic_NameMaxLength));
        }
    }
    #endregion
}
