/*
 * Each test resolves a basic-data app service from the shared HR fixture and calls its methods by
 * name through Call, which reflects on the service the way a controller request would. Check runs
 * one full cycle on any such service: add, list, pick, paged quick search, get, edit with close,
 * remove, and optionally a duplicate serial. It works out the DTO type from Save's first parameter
 * and takes the first property that reflection returns as the key. The remaining tests cover
 * behaviour particular to contract groups, cities, day rates and insurance types. Rows are kept
 * apart from other tests' rows through hr.Unique() in names and serials, not by clearing tables.
 */
using System.Collections;
using System.Reflection;
using BLL.HR._IAppServices;
using BLL.HR._IAppServices.BasicData.HumanResource;
using DAL.HR.ApplicationContext;
using DALTATO.Exceptions;
using DALTATO.ExtensionMethods.Paging;
using Models.HR;
using Models.HR.Resource;
using SharedKernel.Global;
using SharedKernel.Global.Dto;
using Xunit;

namespace HR.Tests;

/// <summary>The basic-data app services that no controller calls, resolved from the program's services and called as a controller would.</summary>
[Collection("HR")]
public class BasicDataServiceTests(HRFixture hr)
{
    /// <summary>
    /// serial: true adds the duplicate-serial refusal to Check, and openOnly: true expects a closed
    /// row to disappear from GetList but not from GetAll.
    /// </summary>
    [Fact] public void BonusGift() => Check<IBonusGiftAppService>(serial: true, openOnly: true);
    [Fact] public void BonusType() => Check<IBonusTypeAppService>(serial: true, openOnly: true);
    [Fact] public void BusDirections() => Check<IBusDirectionsAppService>(serial: false, openOnly: false);
    [Fact] public void CentralVacationType() => Check<ICentralVacationTypeAppService>(serial: true, openOnly: false);
    [Fact] public void Cities() => Check<ICitiesAppService>(serial: true, openOnly: false);
    [Fact] public void Contract() => Check<IContractAppService>(serial: true, openOnly: true);
    [Fact] public void ContractGroups() => Check<IContractGroupsAppService>(serial: false, openOnly: true);
    [Fact] public void Currency() => Check<ICurrencyAppService>(serial: true, openOnly: true);
    [Fact] public void DayRate() => Check<IDayRateAppService>(serial: true, openOnly: true);
    [Fact] public void DocumentsTypes() => Check<IDocumentsTypesAppService>(serial: true, openOnly: false);
    [Fact] public void GeneralTerminatedReason() => Check<IGeneralTerminatedReasonAppService>(serial: false, openOnly: true);
    [Fact] public void InstallmentType() => Check<IInstallmentTypeAppService>(serial: true, openOnly: true);
    [Fact] public void InsurerTypes() => Check<IInsurerTypesAppService>(serial: false, openOnly: true);
    [Fact] public void InvestigationRelatedType() => Check<IInvestigationRelatedTypeAppService>(serial: false, openOnly: true);
    [Fact] public void KeepingType() => Check<IKeepingTypeAppService>(serial: false, openOnly: true);
    [Fact] public void MaritalStatus() => Check<IMaritalStatusAppService>(serial: true, openOnly: true);
    [Fact] public void MedicalType() => Check<IMedicalTypeAppService>(serial: false, openOnly: false);
    [Fact] public void Military() => Check<IMilitaryAppService>(serial: true, openOnly: false);
    [Fact] public void PayrollGroup() => Check<IPayrollGroupAppService>(serial: true, openOnly: true);
    [Fact] public void EmployeeGrade() => Check<IEmployeeGradeAppService>(serial: false, openOnly: true);
    [Fact] public void SocialInsuranceJob() => Check<ISocialInsuranceJobAppService>(serial: false, openOnly: false);
    [Fact] public void InsuranceType() => Check<IInsuranceTypeAppService>(serial: true, openOnly: true);

    [Fact]
    public void ContractGroupSavedWithoutClosedIsOpen()
    {
        var group = new SubContractGroupsDto { Name = "g", Arabic_Name = "g", Audit = CreateModifyDto.CreateFactory(1, DateTime.Now) };
        Call<IContractGroupsAppService>("Save", group, null);
        // Convert hands the DTO over unchanged, so the code that Save gives the new row becomes
        // visible on group and can be read back here.
        Assert.False(((SubContractGroupsDto)Call<IContractGroupsAppService>("GetById", group.SubContractGroupCode)).Closed);
    }

    [Fact]
    public void CitySavesReplacesAndRemovesItsAllowanceLevelsAndListsBusDirectionGroups()
    {
        // This assertion is only checked while the table is empty, before the insert below. With
        // no groups, GetGroupBusDirectionAll must throw NotExistdata rather than return an empty
        // list.
        if (hr.Scalar<long>("SELECT count(*) FROM groupbusdirection") == 0)
            Assert.Equal(HRCommonRes.NotExistdata, Assert.Throws<CustomException>(() => Call<ICitiesAppService>("GetGroupBusDirectionAll")).Message);
        // RETURNING hands back the generated code, so the listing can be checked for this exact
        // row.
        var group = hr.Scalar<int>("INSERT INTO groupbusdirection (name, arabic_name) VALUES ('g', 'g') RETURNING groupbusdirectioncode");
        Assert.Contains(group, ((IList<Models.HR.BasicData.GroupBusDirectionListDto>)Call<ICitiesAppService>("GetGroupBusDirectionAll")).Select(g => g.GroupBusDirectionCode));

        // Each level's allowance is ten times its code, so level 2 becomes "2:20" in Levels.
        CityAllowanceLevelDto Level(int level) => new() { LevelCode = level, TransportationAllowance = level * 10 };
        var city = new CitiesDto { Name = "c", Arabic_Name = "c", Serial = hr.Unique(), Audit = CreateModifyDto.CreateFactory(1, DateTime.Now), CityAllowanceLevelNavigation = [Level(1), Level(2)] };
        Call<ICitiesAppService>("Save", city, null);
        // The pairs are sorted as strings, so the comparison does not depend on the order the
        // service returns levels in.
        string Levels() => string.Join(",", ((CitiesDto)Call<ICitiesAppService>("GetById", city.CityCode)).CityAllowanceLevelNavigation.Select(l => $"{l.LevelCode}:{l.TransportationAllowance}").Order());
        Assert.Equal("1:10,2:20", Levels());
        city.Audit = CreateModifyDto.CreateFactory(1, DateTime.Now, FillOptions.Modify);
        city.CityAllowanceLevelNavigation = [Level(3)];
        Call<ICitiesAppService>("Save", city, city.CityCode);
        Assert.Equal("3:30", Levels());
        // Saving with an empty list leaves the stored levels as they were, so "3:30" is still
        // expected. A non-empty list, as at 467, replaces them instead.
        city.CityAllowanceLevelNavigation = [];
        Call<ICitiesAppService>("Save", city, city.CityCode);
        Assert.Equal("3:30", Levels());
        Call<ICitiesAppService>("Remove", city.CityCode);
        // Remove must take the city's allowance levels with it, so none are left under its code.
        Assert.Equal(0L, hr.Scalar<long>("SELECT count(*) FROM cityallowancelevel WHERE citycode = @c", new { c = city.CityCode }));
    }

    [Fact]
    public void DayRateNamesFollowTheLanguageAndItsLabelListKeepsSerialsOneToFifteen()
    {
        // This is the smallest number from 1 to 15 that no day rate uses as a serial. Serials are
        // stored as text, hence the s::text comparison.
        var free = hr.Scalar<int>("SELECT min(s) FROM generate_series(1, 15) s WHERE s::text NOT IN (SELECT serial FROM dayrate WHERE serial IS NOT NULL)");
        DayRateDto Make(string serial, bool closed) => new() { Serial = serial, Name = "en", Arabic_Name = "ar", Closed = closed, Audit = CreateModifyDto.CreateFactory(1, DateTime.Now) };
        // low gets the free serial inside 1 to 15. The assertion at 495 needs high's serial,
        // hr.Unique() + 100, to fall outside that range. closed is saved already closed.
        var (low, high, closed) = (Make($"{free}", false), Make($"{hr.Unique() + 100}", false), Make($"{hr.Unique() + 100}", true));
        foreach (var rate in new[] { low, high, closed }) Call<IDayRateAppService>("Save", rate, null);
        // CurrentLanguage is a static setting shared by every test. The finally block puts the
        // previous value back even when an assertion fails.
        var language = AppConfiguration.CurrentLanguage;
        try
        {
            foreach (var (lang, name) in new[] { (Languages.English, "en"), (Languages.Arabic, "ar") })
            {
                AppConfiguration.CurrentLanguage = lang;
                var list = ((IList<DayRateListDto>)Call<IDayRateAppService>("GetList")).ToDictionary(r => r.DayRateCode, r => r.DayRateName);
                // GetList builds names as serial-name, for example "105-en" in English. The label
                // list reverses the order, for example "en-3".
                Assert.Equal($"{high.Serial}-{name}", list[high.DayRateCode!.Value]);
                Assert.False(list.ContainsKey(closed.DayRateCode!.Value));
                var labels = ((IList<DayRateListDto>)Call<IDayRateAppService>("GetDayRateLabelList")).ToDictionary(r => r.DayRateCode, r => r.DayRateName);
                Assert.Equal($"{name}-{free}", labels[low.DayRateCode!.Value]);
                Assert.False(labels.ContainsKey(high.DayRateCode!.Value));
            }
        }
        finally { AppConfiguration.CurrentLanguage = language; }
        // Like GetList, GetAll leaves out a row that is closed.
        Assert.DoesNotContain(closed.DayRateCode!.Value, ((IList<DayRateGridDto>)Call<IDayRateAppService>("GetAll")).Select(r => r.DayRateCode));
    }

    [Fact]
    public void InsuranceTypeSearchesItsOfficeFieldsFiltersItsCodesAndRefusesPoolWithExemption()
    {
        var n = hr.Unique();
        // All rows made here share one area, office and company text through n. A quick search on
        // any of the three must therefore return exactly these two codes, which are bytes, as
        // Found shows.
        InsuranceTypeDto Make(byte local) => new() { Serial = $"{hr.Unique()}", Name = "i", Arabic_Name = "i", Area = $"area {n}", Office = $"office {n}", CompanyName = $"company {n}", MandatoryNationality = 7, InsuranceLocal = local, SCCalculateWay = 3 };
        var (one, two) = (Make(1), Make(2));
        Call<IInsuranceTypeAppService>("Save", one, null);
        Call<IInsuranceTypeAppService>("Save", two, null);
        byte[] Found(InsuranceTypeAPiSearchDto search) => ((PagingResult<InsuranceTypeGridDto>)Call<IInsuranceTypeAppService>("GetAllSearch", search)).Items.Select(i => i.InsuranceCode).ToArray();
        foreach (var text in new[] { $"area {n}", $"office {n}", $"company {n}" })
            Assert.Equal(new[] { one.InsuranceCode!.Value, two.InsuranceCode!.Value }, Found(new() { IsQuickSearch = true, SrchQuickSearch = text }).Order());
        // Only two has InsuranceLocal 2, so these filters must keep two and drop one.
        var filtered = Found(new() { ShrMandatoryNationality = 7, ShrInsuranceLocal = 2, ShrSCCalculateWay = 3 });
        Assert.Contains(two.InsuranceCode!.Value, filtered);
        Assert.DoesNotContain(one.InsuranceCode!.Value, filtered);
        var pool = Make(1);
        pool.PercentOfPool = 5;
        pool.MaximumExemption = 100;
        // Setting both a percent of pool and a maximum exemption makes Save refuse the row before
        // storing it.
        Assert.Equal(ValidatorRes.InsuranceTypeBothPercentOfPoolExemptionNotValid, Assert.Throws<CustomException>(() => Call<IInsuranceTypeAppService>("Save", pool, null)).Message);
    }

    /// <summary>
    /// Two rows made for the check are added (serials from the service's next serial where it has one), listed, picked, found by a
    /// paged quick search and got; one is renamed and closed, then removed; its id then answers NotExistdata. openOnly: the pick-list
    /// leaves closed rows out. serial: an add with a taken serial is refused with the SerialEnteredUsedBeforeLabel text.
    /// </summary>
    private void Check<T>(bool serial, bool openOnly) where T : notnull
    {
        // The trailing space keeps tag + 1 and tag + 2 apart, and the quick search on tag matches
        // both rows.
        var tag = $"t4 {hr.Unique()} ";
        var dtoType = typeof(T).GetMethod("Save")!.GetParameters()[0].ParameterType;
        var key = dtoType.GetProperties()[0];
        var next = typeof(T).GetMethod("GetNextSerial") != null;
        object Make(int i)
        {
            var dto = Activator.CreateInstance(dtoType)!;
            // Set skips properties the DTO lacks, so one list of names serves DTOs with a Name, a
            // Description or both.
            foreach (var name in new[] { "Name", "Arabic_Name", "Description" }) Set(dto, name, tag + i);
            Set(dto, "Closed", false);
            // Only string keys are filled in here. Other keys are read back after Save, which must
            // fill them in on the same object.
            if (key.PropertyType == typeof(string)) Set(dto, key.Name, tag + i);
            // When the service has GetNextSerial, b's serial is fetched after a is saved, so b's
            // serial must be higher, which 551 checks. Convert changes the value to the property
            // type, for example int to string.
            Set(dto, "Serial", next ? Call<T>("GetNextSerial") : hr.Unique());
            Set(dto, "Audit", CreateModifyDto.CreateFactory(1, DateTime.Now));
            return dto;
        }
        object[] Keys(object rows) => ((IEnumerable)rows).Cast<object>().Select(r => Get(r, key.Name)!).ToArray();
        // Rows name themselves through Name, Description or DayRateName. The first one present
        // that is not null is used.
        string Name(object row) => (string)(Get(row, "Name") ?? Get(row, "Description") ?? Get(row, "DayRateName"))!;

        var a = Make(1);
        Assert.NotEqual(0, Call<T>("Save", a, null));
        var b = Make(2);
        Assert.NotEqual(0, Call<T>("Save", b, null));
        var (ka, kb) = (key.GetValue(a)!, key.GetValue(b)!);
        if (next) Assert.True(int.Parse($"{Get(b, "Serial")}") > int.Parse($"{Get(a, "Serial")}"));
        Assert.Contains(ka, Keys(Call<T>("GetAll")));
        Assert.Contains(kb, Keys(Call<T>("GetAll")));
        var picked = ((IEnumerable)Call<T>("GetList")).Cast<object>().Single(r => Equals(Get(r, key.Name), ka));
        // EndsWith because list names may carry a prefix, as the day-rate list does with
        // "serial-name".
        Assert.EndsWith(tag + 1, Name(picked));
        // The search DTO is created from GetAllSearch's own parameter type, and that type must
        // derive from QuickSearchDto for this cast.
        var search = (QuickSearchDto)Activator.CreateInstance(typeof(T).GetMethod("GetAllSearch")!.GetParameters()[0].ParameterType)!;
        (search.IsQuickSearch, search.SrchQuickSearch, search.PagingRequest) = (true, tag, new PagingRequest { PageSize = 1 });
        var page = Call<T>("GetAllSearch", search);
        Assert.Equal(2, Get(page, "Count"));
        Assert.Contains(Assert.Single(Keys(Get(page, "Items")!)), new[] { ka, kb });
        Assert.Equal(tag + 1, Name(Call<T>("GetById", ka)));

        foreach (var name in new[] { "Name", "Arabic_Name", "Description" }) Set(a, name, tag + "edited");
        Set(a, "Closed", true);
        // A Modify audit and the key passed as the id turn this Save into an update of a.
        Set(a, "Audit", CreateModifyDto.CreateFactory(1, DateTime.Now, FillOptions.Modify));
        Assert.NotEqual(0, Call<T>("Save", a, ka));
        Assert.Equal(tag + "edited", Name(Call<T>("GetById", ka)));
        // The closed row stays in the pick list only when openOnly is false.
        Assert.Equal(!openOnly, Keys(Call<T>("GetList")).Contains(ka));
        Assert.NotEqual(0, Call<T>("Remove", ka));
        // Once a row is removed, both a lookup and a second remove must answer NotExistdata.
        foreach (var method in new[] { "GetById", "Remove" })
            Assert.Equal(HRCommonRes.NotExistdata, Assert.Throws<CustomException>(() => Call<T>(method, ka)).Message);
        // Removing a must leave b in place.
        Assert.Contains(kb, Keys(Call<T>("GetAll")));
        if (!serial) return;
        var taken = Make(3);
        // The third row reuses b's serial, so Save must refuse it with b's serial formatted into
        // the message.
        Set(taken, "Serial", Get(b, "Serial"));
        Assert.Equal(string.Format(HRCommonRes.SerialEnteredUsedBeforeLabel, Get(b, "Serial")), Assert.Throws<CustomException>(() => Call<T>("Save", taken, null)).Message);
    }

    /// <summary>One call in its own scope, as one request of a controller makes it; arguments are converted to the parameters' types.</summary>
    private object Call<T>(string method, params object?[] args) where T : notnull
    {
        // Each call gets a new scope that is disposed right after it, so nothing tracked in one
        // call carries over into the next.
        var service = hr.Service<T>(out var scope);
        using (scope)
        {
            var parameters = service.GetType().GetMethod(method)!.GetParameters();
            // Arguments are converted by position to the parameter types. Invoke wraps any
            // exception in TargetInvocationException, so the inner one is rethrown for
            // Assert.Throws<CustomException> to match.
            try { return service.GetType().GetMethod(method)!.Invoke(service, args.Select((v, i) => Convert(v, parameters[i].ParameterType)).ToArray())!; }
            catch (TargetInvocationException e) { throw e.InnerException!; }
        }
    }

    private static object? Convert(object? value, Type type)
    {
        // Nullable types are unwrapped first, so a value bound for an int? is converted as int,
        // since ChangeType cannot target Nullable<int>.
        type = Nullable.GetUnderlyingType(type) ?? type;
        // A value that already has the type passes through as the same object. Otherwise
        // ChangeType converts it, for example int 7 to string "7".
        return value is null || type.IsInstanceOfType(value) ? value : System.Convert.ChangeType(value, type);
    }

    /// <summary>
    /// Gives null when the object has no property of that name.
    /// </summary>
    private static object? Get(object row, string name) => row.GetType().GetProperty(name)?.GetValue(row);

    private static void Set(object row, string name, object? value)
    {
        var property = row.GetType().GetProperty(name);
        // When the property does not exist, nothing is set and no error is raised.
        property?.SetValue(row, Convert(value, property.PropertyType));
    }
}
