/*
 * Runs the FluentValidation validators directly, without a web host. The DTO for each validator is
 * built from its base class's generic argument, so one theory covers many validators. The tests
 * check the required-name messages and the length limit, including the exact boundary of the name
 * length.
 */
using FluentValidation;
using Models.HR;
using Models.HR.BasicData.HumanResource;
using Models.HR.Resource;
using Xunit;

namespace HR.Tests;

/// <summary>Each validator of Models.HR checks its DTO and answers with the resource texts.</summary>
public class ValidatorTests
{
    [Theory]
    [InlineData(typeof(BusDirectionsValidator))]
    [InlineData(typeof(CentralVacationTypeValidator))]
    [InlineData(typeof(CitiesValidator))]
    [InlineData(typeof(ContractValidator))]
    [InlineData(typeof(DayRateValidator))]
    [InlineData(typeof(DocumentsTypesValidator))]
    [InlineData(typeof(EmployeeGradeValidator))]
    [InlineData(typeof(FineSpecializationValidator))]
    [InlineData(typeof(GeneralTerminatedReasonValidator))]
    [InlineData(typeof(GradeValidator))]
    [InlineData(typeof(GuestValidator))]
    [InlineData(typeof(HealthIDTypeValidator))]
    [InlineData(typeof(HealthInsuranceTypeValidator))]
    [InlineData(typeof(HolidaysMapValidator))]
    [InlineData(typeof(LanguageValidator))]
    [InlineData(typeof(QualificationValidator))]
    [InlineData(typeof(SpecializationValidator))]
    [InlineData(typeof(UniversityValidator))]
    public void RefusesMissingAndOverlongNamesAndPassesAValidDto(Type validatorType)
    {
        var validator = (IValidator)Activator.CreateInstance(validatorType)!;
        // The first generic argument of the validator's base class is taken as the DTO type, e.g.
        // GradeDto for GradeValidator.
        var dto = Activator.CreateInstance(validatorType.BaseType!.GetGenericArguments()[0])!;
        // A property the DTO lacks is skipped silently, so setting Serial is harmless where it
        // does not exist.
        void Set(string name, object value) => dto.GetType().GetProperty(name)?.SetValue(dto, value);
        // A context over object lets the non-generic IValidator check a DTO whose type is known
        // only at run time.
        string[] Errors() => validator.Validate(new ValidationContext<object>(dto)).Errors.Select(e => e.ErrorMessage).ToArray();
        // Only this validator also needs Serial and has no length rule.
        var nullOnly = validatorType == typeof(GeneralTerminatedReasonValidator); // checks null only, with ValidatorRes texts

        // A fresh DTO has null names, so both required messages are expected.
        Assert.Contains(nullOnly ? ValidatorRes.NameMsg : HRCommonRes.NameRequired, Errors());
        Assert.Contains(nullOnly ? ValidatorRes.ArabicNameMsg : HRCommonRes.Arabic_NameRequired, Errors());

        Set("Name", "name");
        Set("Arabic_Name", "name");
        if (nullOnly) Set("Serial", "1");
        Assert.Empty(Errors());

        Set("Name", new string('n', 1001));
        if (nullOnly) Assert.Empty(Errors());
        else Assert.StartsWith(HRCommonRes.NameExceededMaxLength.Split('{')[0], Assert.Single(Errors()));
    }

    [Fact]
    public void AnOverlongNameIsRefusedWithTheLimitThatIsChecked()
    {
        var limit = SharedKernel.HR.PropertiesLengthFields.NameMaxLength;
        var validator = new GradeValidator();
        // A name of exactly the limit passes; one more character gives a single error with the
        // limit filled into the message.
        Assert.True(validator.Validate(new GradeDto { Name = new string('n', limit), Arabic_Name = "a" }).IsValid);
        Assert.Equal(string.Format(HRCommonRes.NameExceededMaxLength, limit), Assert.Single(validator.Validate(new GradeDto { Name = new string('n', limit + 1), Arabic_Name = "a" }).Errors).ErrorMessage);
    }
}
