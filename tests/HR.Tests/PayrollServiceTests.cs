/*
 * Calls the HR application services directly, each inside its own DI scope, for salary bands
 * (Basis), custody (Keeping), contract renewals, promotions and vacation calculation methods.
 * Setup rows are inserted with raw SQL, and results are checked both through the services and by
 * reading tables. Many tests rely on GetNextSerial handing out consecutive serials and on Save
 * writing the new key back into the DTO passed in. Refusals arrive as CustomException whose
 * message equals a resource string. One test points the static
 * ConnectionManager.PayrollConnectionString at a missing database, so it restores the string in a
 * finally block before any other test can read it.
 */
using BLL.HR._IAppServices;
using DAL.HR.ApplicationContext;
using DAL.HR.Model;
using DALTATO.Exceptions;
using DALTATO.ExtensionMethods.Paging;
using Models.HR;
using Models.HR.Personal;
using Models.HR.Resource;
using SharedKernel.Global;
using SharedKernel.Global.Dto;
using Xunit;

namespace HR.Tests;

/// <summary>Salary bands, custody, contract renewals, promotions and vacation calculation methods through the program's services.</summary>
[Collection("HR")]
public class PayrollServiceTests(HRFixture hr)
{
    /// <summary>Rows as their JSON text, in a fixed order, so that two lists of grid rows compare member by member.</summary>
    private static string[] Shown<T>(IEnumerable<T> rows) => rows.Select(r => System.Text.Json.JsonSerializer.Serialize(r)).Order().ToArray();
    /// <summary>
    /// Stamps user 1 and the current time. Creates use FillOptions.Create and edits use
    /// FillOptions.Modify, which Stamp(false) selects.
    /// </summary>
    private static CreateModifyDto Stamp(bool create = true) => CreateModifyDto.CreateFactory(1, DateTime.Now, create ? FillOptions.Create : FillOptions.Modify);

    /// <summary>One call in its own scope, as one request of a controller.</summary>
    private TR Call<TS, TR>(Func<TS, TR> call) where TS : notnull
    {
        // The scope is disposed as soon as the call returns, so each Call gets fresh services and
        // nothing is tracked from one call to the next.
        var service = hr.Service<TS>(out var scope);
        using (scope) return call(service);
    }

    /// <summary>
    /// Assert.Throws demands exactly CustomException. Any other exception type, or no exception,
    /// fails the test instead of returning a message.
    /// </summary>
    private string Refused<TS>(Func<TS, object> call) where TS : notnull => Assert.Throws<CustomException>(() => Call(call)).Message;

    /// <summary>
    /// The name serves as serial, name and Arabic name. A custody row therefore shows its type as
    /// "name - name".
    /// </summary>
    private int NewKeepingType(string name) => hr.Scalar<int>("INSERT INTO keepingtype (serial, name, arabic_name, closed) VALUES (@name, @name, @name, false) RETURNING keepingtypecode", new { name });

    private int NewContract()
    {
        // The contract is inserted with empty names and every flag false. Its name is then set
        // from its own generated code, so each contract gets a distinct name such as "Contract 7".
        var code = hr.Scalar<int>("INSERT INTO contract (name, arabic_name, fixedterm, showinassignmentrequest, manualexpiredate, dropdayoffandholidays, showhomeinstitutioninnewhire, showdeannameinnewhire, shownumberofmandatedayinnewhire, showfacultyinnewhire) VALUES ('', '', false, false, false, false, false, false, false, false) RETURNING contractcode");
        hr.Sql("UPDATE contract SET name = @name, arabic_name = @name WHERE contractcode = @code", new { code, name = $"Contract {code}" });
        return code;
    }

    /// <summary>Makes sure a closing exists and returns the year that the holiday count reads.</summary>
    private int ClosingYear()
    {
        // Period 1 of 2001 is inserted only if absent, so closings from other tests stay. The
        // returned year is the latest one, which may be after 2001.
        hr.Sql("INSERT INTO closing (pyear, period, closedate) VALUES (2001, 1, '2001-01-31') ON CONFLICT DO NOTHING");
        // The year returned is the maximum pyear over all closings, not necessarily 2001.
        return hr.Scalar<int>("SELECT max(pyear) FROM closing");
    }

    // ---- Basis (salary bands)

    private int NewBand(string name, bool closed = false, bool basic = false)
    {
        // The band is saved under exactly the serial that GetNextSerial proposes, with IsAdd set
        // and a null id.
        var code = Call<IBasisAppService, int>(s => s.GetNextSerial());
        Call<IBasisAppService, int>(s => s.Save(new BasisSaveDto { IsAdd = true, BandCode = code, Name = name, Arabic_Name = name, Taxable = true, Insurable = "V", SystemEffect = 1, Closed = closed, Basic = basic, Audit = Stamp() }, null));
        return code;
    }

    [Fact]
    public void BasisSavesBandsUnderTheNextSerialAndEditsThem()
    {
        var first = NewBand("Overtime");
        var second = NewBand("Bonus");
        // Two adds in a row take consecutive serials, and the next serial already points past
        // both.
        Assert.Equal(first + 1, second);
        Assert.Equal(second + 1, Call<IBasisAppService, int>(s => s.GetNextSerial()));
        // Passing the band's code as the id makes this an edit. IsAdd and BandCode are left unset,
        // and the creator stays 1.
        Call<IBasisAppService, int>(s => s.Save(new BasisSaveDto { Name = "Night overtime", Arabic_Name = "Night", Insurable = "B", Closed = false, Audit = Stamp(false) }, first));
        var band = Call<IBasisAppService, BasisDto>(s => s.GetById(first));
        Assert.Equal(("Night overtime", "B", 1), (band.Name, band.Insurable, band.Audit.CreatedBy));
        // GetAll is filtered to this test's two bands because the table is shared.
        Assert.Equal(2, Call<IBasisAppService, IList<BasisGridDto>>(s => s.GetAll()).Count(b => b.BandCode == first || b.BandCode == second));
    }

    [Fact]
    public void BasisListsOnlyOpenBandsAndTheProfileOnlyBasicOnes()
    {
        // One band is flagged basic, one is plain and one is closed.
        var (basic, other, closed) = (NewBand("Basic", basic: true), NewBand("Transport"), NewBand("Old", closed: true));
        var list = Call<IBasisAppService, IList<BasisListDto>>(s => s.GetList()).Select(b => b.BandCode).ToList();
        Assert.Contains(basic, list);
        Assert.Contains(other, list);
        Assert.DoesNotContain(closed, list);
        var profile = Call<IBasisAppService, IList<BasisListDto>>(s => s.GetListEmployeeProfile());
        // The profile list names a band "code-Name" and holds only basic bands, so the plain and
        // closed ones are both missing.
        Assert.Equal($"{basic}-Basic", Assert.Single(profile, b => b.BandCode == basic).BandName);
        Assert.DoesNotContain(profile, b => b.BandCode == other || b.BandCode == closed);
    }

    [Fact]
    public void BasisSearchFiltersByCodeOrQuickTextAndNamesTheLookups()
    {
        var name = $"Shift {hr.Unique()}";
        var (first, second) = (NewBand(name), NewBand(name));
        // SrcBandCode narrows the search to a single band.
        var row = Assert.Single(Call<IBasisAppService, PagingResult<BasisGridDto>>(s => s.GetAllSearch(new BasisSearchDto { SrcBandCode = first })).Items);
        Assert.Equal(($"{first}-{name}", "Variable", "Income"), (row.BandName, row.InsurableName, row.SystemEffectName));
        var quick = Call<IBasisAppService, PagingResult<BasisGridDto>>(s => s.GetAllSearch(new BasisSearchDto { IsQuickSearch = true, SrchQuickSearch = name }));
        Assert.Equal([first, second], quick.Items.Select(b => b.BandCode).Order());
        // The quick search also matches the looked-up insurable name "Variable", not only the
        // band's own fields.
        var byInsurableName = Call<IBasisAppService, PagingResult<BasisGridDto>>(s => s.GetAllSearch(new BasisSearchDto { IsQuickSearch = true, SrchQuickSearch = "Variable" }));
        Assert.Contains(byInsurableName.Items, b => b.BandCode == first);
    }

    [Fact]
    public void BasisRefusesATakenBandCodeAndAMissingId()
    {
        var code = NewBand("Taken");
        // Adding again under a code already taken is refused, with the code formatted into the
        // message.
        Assert.Equal(string.Format(HRCommonRes.SerialEnteredUsedBeforeLabel, code),
            Refused<IBasisAppService>(s => s.Save(new BasisSaveDto { IsAdd = true, BandCode = code, Name = "Again", Audit = Stamp() }, null)));
        // Remove returns 1 for the single row deleted. After that, reading or removing the same
        // code reports NotExistdata.
        Assert.Equal(1, Call<IBasisAppService, int>(s => s.Remove(code)));
        Assert.Equal(HRCommonRes.NotExistdata, Refused<IBasisAppService>(s => s.GetById(code)));
        Assert.Equal(HRCommonRes.NotExistdata, Refused<IBasisAppService>(s => s.Remove(code)));
    }

    // ---- Keeping (custody)

    private int SaveKeeping(int employee, int type, DateTime from, int? serial = null, int? id = null)
    {
        // The serial is taken from GetNextSerial unless given, and the audit is a create stamp
        // only when no id is passed.
        var model = new KeepingSaveDto { Serial = serial ?? Call<IKeepingAppService, int>(s => s.GetNextSerial()), EmployeeCode = employee, KeepingTypeCode = type, FromDate = from, KeepingValue = 100, Audit = Stamp(id == null) };
        Call<IKeepingAppService, int>(s => s.Save(model, id));
        // Save writes the new KeepingCode back into the model, which is why the model is read
        // after the call.
        return model.KeepingCode.GetValueOrDefault();
    }

    [Fact]
    public void KeepingSavesCustodiesAndFindsThemByEmployee()
    {
        var employee = hr.NewEmployee();
        var (laptop, car) = (NewKeepingType($"Laptop {hr.Unique()}"), NewKeepingType($"Car {hr.Unique()}"));
        var first = SaveKeeping(employee, laptop, DateTime.Today);
        var second = SaveKeeping(employee, car, DateTime.Today);
        var serial = Call<IKeepingAppService, KeepingDto>(s => s.GetById(second)).Serial;
        // Consecutive custodies take consecutive serials.
        Assert.Equal(Call<IKeepingAppService, KeepingDto>(s => s.GetById(first)).Serial + 1, serial);
        var rows = Call<IKeepingAppService, List<KeepingGridDto>>(s => s.GetKeepingByEmployeeCode(employee));
        Assert.Equal([first, second], rows.Select(r => r.KeepingCode).Order());
        // The employee name starts with the code, a dash, then the employee's name.
        Assert.StartsWith($"{employee}-Employee", rows[0].EmployeeName);
        // The type is shown as "serial - name". Because NewKeepingType uses the name as serial,
        // this reads "Laptop 12 - Laptop 12", which contains " - Laptop".
        Assert.Contains(" - Laptop", rows.Single(r => r.KeepingCode == first).KeepingTypeName);
        var searched = Call<IKeepingAppService, PagingResult<KeepingGridDto>>(s => s.GetAllSearch(new KeepingSearchDto { SrchEmployeeCode = employee }));
        Assert.Equal(2, searched.Count);
        // Search and GetAll must produce identical rows, compared through their JSON text.
        Assert.Equal(Shown(searched.Items), Shown(Call<IKeepingAppService, IList<KeepingGridDto>>(s => s.GetAll()).Where(r => r.KeepingCode == first || r.KeepingCode == second)));
        // The quick search also matches a custody's serial.
        var quick = Call<IKeepingAppService, PagingResult<KeepingGridDto>>(s => s.GetAllSearch(new KeepingSearchDto { IsQuickSearch = true, SrchQuickSearch = serial.ToString() }));
        Assert.Contains(quick.Items, r => r.KeepingCode == second);
        Assert.Equal(1, Call<IKeepingAppService, int>(s => s.Remove(second)));
        Assert.Equal(HRCommonRes.NotExistdata, Refused<IKeepingAppService>(s => s.GetById(second)));
    }

    [Fact]
    public void KeepingRefusesASecondCustodyOfOneTypeOnOneDayAndATakenSerial()
    {
        var employee = hr.NewEmployee();
        var type = NewKeepingType($"Phone {hr.Unique()}");
        // The first custody is at 09:00 today, and the second try at 15:00 on the same day.
        var first = SaveKeeping(employee, type, DateTime.Today.AddHours(9));
        Assert.Equal(HRCommonRes.MsgEmployeeHaveKeepinginSameDateAndSameType,
            Assert.Throws<CustomException>(() => SaveKeeping(employee, type, DateTime.Today.AddHours(15))).Message);
        var serial = Call<IKeepingAppService, KeepingDto>(s => s.GetById(first)).Serial;
        // Re-saving the same custody under its own id and serial, even at another hour, is not
        // counted as a clash with itself.
        SaveKeeping(employee, type, DateTime.Today.AddHours(10), serial, first); // the custody itself is no clash
        Assert.Equal(string.Format(HRCommonRes.SerialEnteredUsedBeforeLabel, serial),
            Assert.Throws<CustomException>(() => SaveKeeping(employee, type, DateTime.Today.AddDays(1), serial)).Message);
        // Removing a code that does not exist reports NotExistdata.
        Assert.Equal(HRCommonRes.NotExistdata, Refused<IKeepingAppService>(s => s.Remove(-1)));
    }

    // ---- The serial readers of Keeping, ContractsRenewal and Promotion go where ReadTimeAttandancePayRoll points

    [Fact]
    public void SerialReadersUseThePayrollConnectionWhenReadTimeAttandancePayRollIsTrue()
    {
        var employee = hr.NewEmployee();
        var type = NewKeepingType($"Key {hr.Unique()}");
        // The current payroll string is kept so that the finally block can put it back.
        var payroll = ConnectionManager.PayrollConnectionString;
        // The upsert turns ReadTimeAttandancePayRoll on whether or not the key already exists.
        hr.Sql("INSERT INTO configparameter (configkey, configvalue) VALUES ('ReadTimeAttandancePayRoll', 'True') ON CONFLICT (configkey) DO UPDATE SET configvalue = 'True'");
        // Prefixing the database name points the payroll connection at a database that does not
        // exist. Any failure mentioning "missing_payroll_" therefore shows that the service read
        // from that connection.
        ConnectionManager.PayrollConnectionString = hr.ConnectionString.Replace("Database=", "Database=missing_payroll_");
        try
        {
            // An explicit serial is given because GetNextSerial itself would also hit the missing
            // database. The save still fails, so the serial check reads through the payroll
            // connection too.
            Assert.Contains("missing_payroll_", Assert.ThrowsAny<Exception>(() => SaveKeeping(employee, type, DateTime.Today, hr.Unique())).Message);
            // A contract renewal save fails the same way.
            Assert.Contains("missing_payroll_", Assert.ThrowsAny<Exception>(() => Call<IContractsRenewalAppService, int>(s => s.Save(Renewal(employee, NewContract(), DateTime.Today)))).Message);
            // A promotion save fails the same way.
            Assert.Contains("missing_payroll_", Assert.ThrowsAny<Exception>(() => Call<IPromotionAppService, int>(s => s.Save(new PromotionSelectDto { EmployeeCode = employee, PromotionReasonCode = 1, PromotionDate = DateTime.Today, Audit = Stamp() }))).Message);
        }
        finally
        {
            // The string is static and shared by every test, so it is restored even when an
            // assertion above fails.
            ConnectionManager.PayrollConnectionString = payroll;
            hr.Sql("DELETE FROM configparameter WHERE configkey = 'ReadTimeAttandancePayRoll'");
        }
        // With the parameter gone and the string restored, a custody saves again under the
        // original connection.
        Assert.NotEqual(0, SaveKeeping(employee, type, DateTime.Today, hr.Unique()));
    }

    // ---- ContractsRenewal

    private static ContractsRenewalSaveDto Renewal(int employee, int contract, DateTime start) => new()
    {
        EmployeeCode = employee, ContractCodeNew = (byte)contract, ContractDateNew = start, ContractExpireDateNew = start.AddYears(1), DocumentationDone = false, Audit = Stamp()
    };

    /// <summary>An employee (linked to the given user) on contract old, from 2020-01-01 to 2021-01-01.</summary>
    private int EmployeeOnContract(int old, int user = 1)
    {
        // The employee is named "Renewed", linked to the given user, and put on contract old from
        // 2020-01-01 to 2021-01-01.
        var employee = hr.NewEmployee("Renewed", user);
        hr.Sql("UPDATE employees SET contractcode = @old, contractdate = '2020-01-01', contractexpiredate = '2021-01-01' WHERE employeecode = @employee", new { old, employee });
        return employee;
    }

    /// <summary>
    /// Save writes ContractsRenewalCode back into the model, and the helper returns it.
    /// </summary>
    private int SaveRenewal(ContractsRenewalSaveDto model)
    {
        Call<IContractsRenewalAppService, int>(s => s.Save(model));
        return model.ContractsRenewalCode;
    }

    [Fact]
    public void ContractsRenewalSaveTakesTheNextSerialAndMovesTheEmployeeToTheNewContract()
    {
        var (old, renewed) = (NewContract(), NewContract());
        var (employee, other) = (EmployeeOnContract(old), EmployeeOnContract(old));
        var first = SaveRenewal(Renewal(employee, renewed, new DateTime(2021, 2, 1)));
        var second = SaveRenewal(Renewal(other, renewed, new DateTime(2021, 3, 1)));
        var saved = Call<IContractsRenewalAppService, ContractsRenewalSaveDto>(s => s.GetById(first));
        // The renewal records the employee's old contract and dates as they stood before the save.
        Assert.Equal(((byte)old, new DateTime(2020, 1, 1), new DateTime(2021, 1, 1)), (saved.ContractCodeOld, saved.ContractDateOld, saved.ContractExpireDateOld));
        Assert.Equal(saved.Serial + 1, Call<IContractsRenewalAppService, ContractsRenewalSaveDto>(s => s.GetById(second)).Serial);
        Assert.Equal(renewed, hr.Scalar<int>("SELECT contractcode FROM employees WHERE employeecode = @employee", new { employee }));
        // The employee's expiry becomes the new expiry, which is one year after the new start:
        // 2021-02-01 gives 2022-02-01.
        Assert.Equal(new DateTime(2022, 2, 1), hr.Scalar<DateTime>("SELECT contractexpiredate FROM employees WHERE employeecode = @employee", new { employee }));
        var row = Assert.Single(Call<IContractsRenewalAppService, List<ContractsRenewalGridDto>>(s => s.GetContractsRenewalByEmployeeCode(employee)));
        // The grid shows the new contract's name with a leading space, and a date string whose
        // first ten characters are the date.
        Assert.Equal(($" Contract {renewed}", "2021-02-01"), (row.ContractCodeNew, row.ContractDateNew[..10]));
        (saved.ContractExpireDateNew, saved.Audit) = (new DateTime(2023, 2, 1), Stamp(false));
        // Editing with the renewal's code moves the employee's expiry to 2023-02-01 and keeps the
        // renewal's serial unchanged.
        Call<IContractsRenewalAppService, int>(s => s.Save(saved, first));
        Assert.Equal(new DateTime(2023, 2, 1), hr.Scalar<DateTime>("SELECT contractexpiredate FROM employees WHERE employeecode = @employee", new { employee }));
        Assert.Equal(saved.Serial, Call<IContractsRenewalAppService, ContractsRenewalSaveDto>(s => s.GetById(first)).Serial);
    }

    [Fact]
    public void ContractsRenewalSearchCoversOnlyTheEmployeesTheCallerMaySee()
    {
        var (old, renewed) = (NewContract(), NewContract());
        // mine and pending are linked to user 1, and hidden is linked to user 2.
        var (mine, pending, hidden) = (EmployeeOnContract(old), EmployeeOnContract(old), EmployeeOnContract(old, user: 2));
        var codes = new[] { mine, pending, hidden }.Select(e => SaveRenewal(Renewal(e, renewed, new DateTime(2021, 2, 1)))).ToList();
        // Only mine's renewal is marked as documented.
        Call<IContractsRenewalAppService, int>(s => s.SaveDocumentationDone([codes[0]], 1, DateTime.Now));
        var search = new ContractsRenewalSearchDto { SrchUserId = 1, SrcContractNewCode = renewed };
        var found = Call<IContractsRenewalAppService, PagingResult<ContractsRenewalGridDto>>(s => s.GetAllSearch(search)).Items;
        // User 1 sees the renewals of mine and pending but not of hidden. This relies on codes
        // being in ascending order.
        Assert.Equal(codes.Take(2), found.Select(r => r.ContractsRenewalCode).Order());
        // The list shows each renewal as the search does.
        Assert.Equal(Shown(found), Shown(Call<IContractsRenewalAppService, IList<ContractsRenewalGridDto>>(s => s.GetAll()).Where(r => codes.Take(2).Contains(r.ContractsRenewalCode))));
        // A value of 0 keeps only the renewals not yet documented, which leaves pending's alone.
        search.SrchGetDocumentationDone = 0;
        Assert.Equal(codes[1], Assert.Single(Call<IContractsRenewalAppService, PagingResult<ContractsRenewalGridDto>>(s => s.GetAllSearch(search)).Items).ContractsRenewalCode);
    }

    [Fact]
    public void ContractsRenewalDocumentationDoneMarksTheSelectionOnly()
    {
        var (old, renewed) = (NewContract(), NewContract());
        var codes = Enumerable.Range(0, 3).Select(_ => SaveRenewal(Renewal(EmployeeOnContract(old), renewed, new DateTime(2021, 2, 1)))).ToList();
        var when = new DateTime(2024, 5, 6, 7, 8, 9);
        // The return value is the number of renewals marked, here 2 of the 3.
        Assert.Equal(2, Call<IContractsRenewalAppService, int>(s => s.SaveDocumentationDone([codes[0], codes[1]], 2, when)));
        var done = codes.Select(c => Call<IContractsRenewalAppService, ContractsRenewalSaveDto>(s => s.GetById(c))).ToList();
        Assert.Equal([true, true, false], done.Select(r => r.DocumentationDone));
        // Marking stores the given time as RenewalDate and the given user, 2, as modifier.
        Assert.Equal((when, 2), (done[0].RenewalDate.GetValueOrDefault(), done[1].Audit.ModifiedBy.GetValueOrDefault()));
    }

    [Fact]
    public void ContractsRenewalRefusesBadDatesAndMissingRows()
    {
        var (old, renewed) = (NewContract(), NewContract());
        var employee = EmployeeOnContract(old);
        var model = Renewal(employee, renewed, new DateTime(2021, 2, 1));
        // An expiry equal to the start is refused.
        model.ContractExpireDateNew = model.ContractDateNew;
        Assert.Equal(ValidatorRes.NewContractExpiryAfterStartMsg, Refused<IContractsRenewalAppService>(s => s.Save(model)));
        // A start equal to the old expiry, 2021-01-01, is refused because the new start must come
        // after the old expiry.
        Assert.Equal(ValidatorRes.NewContractStartAfterOldExpiryMsg, Refused<IContractsRenewalAppService>(s => s.Save(Renewal(employee, renewed, new DateTime(2021, 1, 1)))));
        // An employee code that does not exist is refused.
        Assert.Equal(ValidatorRes.EmployeeNotFoundMsg, Refused<IContractsRenewalAppService>(s => s.Save(Renewal(-1, renewed, new DateTime(2021, 2, 1)))));
        var code = SaveRenewal(Renewal(employee, renewed, new DateTime(2021, 2, 1)));
        // A valid renewal is saved and removed, after which it can be neither read nor removed
        // again.
        Assert.Equal(1, Call<IContractsRenewalAppService, int>(s => s.Remove(code)));
        Assert.Equal(HRCommonRes.NotExistdata, Refused<IContractsRenewalAppService>(s => s.GetById(code)));
        Assert.Equal(HRCommonRes.NotExistdata, Refused<IContractsRenewalAppService>(s => s.Remove(code)));
    }

    // ---- Promotion

    /// <summary>An employee on a position with two salary bands of 3000 and 500, and a promotion reason.</summary>
    private (int Employee, string Position, byte Reason, int[] Bands) PromotionSetup()
    {
        // A unique number keeps the two position codes, P and N, apart from other tests.
        var n = hr.Unique();
        var (position, next) = ($"P{n}", $"N{n}");
        hr.Sql("INSERT INTO position (positioncode, name, arabic_name) VALUES (@position, @position, @position), (@next, @next, @next)", new { position, next });
        var employee = hr.NewEmployee("Promoted");
        // The employee starts on position P.
        hr.Sql("UPDATE employees SET positioncode = @position WHERE employeecode = @employee", new { position, employee });
        var bands = new[] { NewBand("Basic salary"), NewBand("Allowance") };
        // The two bands give a salary of 3000 + 500 = 3500.
        hr.Sql("INSERT INTO salary_details (employeecode, bandcode, amount) VALUES (@employee, @a, 3000), (@employee, @b, 500)", new { employee, a = bands[0], b = bands[1] });
        var reason = hr.Scalar<int>("INSERT INTO promotionreasons (name, arabic_name, ispromotionreasons) VALUES ('Merit', 'Merit', true) RETURNING promotionreasoncode");
        // The returned position is N, the target of every promotion.
        return (employee, next, (byte)reason, bands);
    }

    /// <summary>A new promotion to the position that raises the first band.</summary>
    private int Promote((int Employee, string Position, byte Reason, int[] Bands) setup, double raise)
    {
        // The model starts from GetPromotionForNew, so the band rows already hold the employee's
        // current amounts as NewAmount.
        var model = Call<IPromotionAppService, PromotionSelectDto>(s => s.GetPromotionForNew(setup.Employee));
        (model.PromotionReasonCode, model.PromotionDate, model.SystemType, model.NewPosition, model.Audit) = (setup.Reason, DateTime.Today, 1, setup.Position, Stamp());
        // Only the first band's NewAmount is raised. For example, a raise of 300 turns 3000 into
        // 3300.
        model.SalaryDetailOlds.Single(l => l.BandCode == setup.Bands[0]).NewAmount += raise;
        Call<IPromotionAppService, int>(s => s.Save(model));
        // Save writes PromotionCode back into the model.
        return model.PromotionCode.GetValueOrDefault();
    }

    /// <summary>
    /// The stored amount of one band is read straight from salary_details.
    /// </summary>
    private double Amount(int employee, int band) => hr.Scalar<double>("SELECT amount FROM salary_details WHERE employeecode = @employee AND bandcode = @band", new { employee, band });

    [Fact]
    public void PromotionForNewStartsFromTheEmployeesPositionAndSalary()
    {
        var (employee, _, _, bands) = PromotionSetup();
        var model = Call<IPromotionAppService, PromotionSelectDto>(s => s.GetPromotionForNew(employee));
        // OldSalary is the sum of both bands, 3000 + 500 = 3500. NewPosition starts out equal to
        // OldPosition.
        Assert.Equal((3500d, model.OldPosition), (model.OldSalary.GetValueOrDefault(), model.NewPosition));
        Assert.StartsWith("P", model.OldPosition);
        // Each band row starts with NewAmount equal to Amount.
        Assert.Equal([(bands[0], 3000d, 3000d), (bands[1], 500d, 500d)], model.SalaryDetailOlds.Select(l => (l.BandCode.GetValueOrDefault(), l.Amount.GetValueOrDefault(), l.NewAmount.GetValueOrDefault())).OrderBy(l => l.Item1));
    }

    [Fact]
    public void PromotionSaveMovesTheEmployeeAndClosesThePreviousOpenOne()
    {
        var setup = PromotionSetup();
        var (employee, position, _, bands) = setup;
        var first = Promote(setup, 300);
        // A raise of 300 stores 3300 on the first band and moves the employee to position N.
        Assert.Equal((3300d, position), (Amount(employee, bands[0]), hr.Scalar<string>("SELECT positioncode FROM employees WHERE employeecode = @employee", new { employee })));
        var saved = Call<IPromotionAppService, PromotionSelectDto>(s => s.GetPromotion(first));
        // The new salary is 3300 + 500 = 3800 against an old salary of 3500.
        Assert.Equal((3500d, 3800d, position), (saved.OldSalary.GetValueOrDefault(), saved.NewSalary.GetValueOrDefault(), saved.NewPosition));
        Assert.Equal(3300d, saved.SalaryDetailOlds.Single(l => l.BandCode == bands[0]).NewAmount);
        var second = Promote(setup, 200);
        // The second promotion starts from the current 3300, and a raise of 200 gives 3500.
        Assert.Equal(3500d, Amount(employee, bands[0]));
        // The later promotion locks the earlier one by clearing its iseditable flag.
        Assert.False(hr.Scalar<bool>("SELECT iseditable FROM promotions WHERE promotioncode = @first", new { first }));
        // System type 1 still has an open promotion for this employee, namely the second one.
        Assert.True(Call<IPromotionAppService, bool>(s => s.CheckExistingOpenItem(employee, 1)));
        var serials = new[] { first, second }.Select(p => hr.Scalar<double>("SELECT serial FROM promotions WHERE promotioncode = @p", new { p })).ToList();
        // The two promotions have consecutive serials.
        Assert.Equal(serials[0] + 1, serials[1]);
        var edit = Call<IPromotionAppService, PromotionSelectDto>(s => s.GetPromotion(second));
        (edit.Comment, edit.SystemType, edit.Audit) = ("Corrected", 1, Stamp(false)); // the screen sends its system type, as on add
        edit.SalaryDetailOlds.Single(l => l.BandCode == bands[0]).NewAmount = 3400;
        Call<IPromotionAppService, int>(s => s.Save(edit, second));
        // Setting the first band to 3400 stores 3400 and gives a new salary of 3400 + 500 = 3900.
        Assert.Equal((3400d, 3900d), (Amount(employee, bands[0]), Call<IPromotionAppService, PromotionSelectDto>(s => s.GetPromotion(second)).NewSalary.GetValueOrDefault()));
        // The search filters by system type and employee, and it finds the locked promotion as
        // well as the open one.
        var found = Call<IPromotionAppService, PagingResult<PromotionSelectDto>>(s => s.SearchPromotions(new SearchPromotionModel { SrchSystemType = 1, SrchEmployeeCode = employee }));
        Assert.Equal([first, second], found.Items.Select(p => p.PromotionCode.GetValueOrDefault()).Order());
    }

    [Fact]
    public void PromotionRemoveRestoresTheSalaryAndReopensThePreviousOne()
    {
        var setup = PromotionSetup();
        var (employee, _, _, bands) = setup;
        var first = Promote(setup, 300);
        var second = Promote(setup, 200);
        // This band and its 700 are added after both promotions exist.
        var later = NewBand("Later allowance"); // a band that the promotion's old rows do not cover
        hr.Sql("INSERT INTO salary_details (employeecode, bandcode, amount) VALUES (@employee, @later, 700)", new { employee, later });
        // Removing the second promotion puts the first band back to 3300, the second promotion's
        // old amount. The 700 band is left untouched.
        Call<IPromotionAppService, int>(s => s.Remove(second, 1, DateTime.Now));
        Assert.Equal((3300d, 700d), (Amount(employee, bands[0]), Amount(employee, later)));
        // The earlier promotion is editable again once the later one is gone.
        Assert.True(hr.Scalar<bool>("SELECT iseditable FROM promotions WHERE promotioncode = @first", new { first }));
        // The removed promotion can be neither read nor removed again.
        Assert.Equal(HRCommonRes.NotExistdata, Refused<IPromotionAppService>(s => s.GetPromotion(second)));
        Assert.Equal(HRCommonRes.NotExistdata, Refused<IPromotionAppService>(s => s.Remove(second, 1, DateTime.Now)));
    }

    [Fact]
    public void AnEditedPromotionKeepsItsOldPositionAndItsRemovalPutsTheEmployeeBack()
    {
        var setup = PromotionSetup();
        var employee = setup.Employee;
        string Position() => hr.Scalar<string>("SELECT positioncode FROM employees WHERE employeecode = @employee", new { employee });
        var before = Position();
        var code = Promote(setup, 300);
        var edit = Call<IPromotionAppService, PromotionSelectDto>(s => s.GetPromotion(code));
        (edit.SystemType, edit.Audit) = (1, Stamp(false));
        edit.SalaryDetailOlds.Single(l => l.BandCode == setup.Bands[0]).NewAmount = 3400;
        Call<IPromotionAppService, int>(s => s.Save(edit, code));
        // After the edit, the promotion still records the position from before it as OldPosition,
        // while the employee stays on N.
        Assert.Equal((before, setup.Position), (Call<IPromotionAppService, PromotionSelectDto>(s => s.GetPromotion(code)).OldPosition, Position()));
        Call<IPromotionAppService, int>(s => s.Remove(code, 1, DateTime.Now));
        // Removing the promotion returns the employee to the original position.
        Assert.Equal(before, Position());
    }

    [Fact]
    public void PromotionRefusesClosedMonthsAMissingReasonAndLockedPromotions()
    {
        var setup = PromotionSetup();
        var (employee, _, reason, _) = setup;
        // A closing is ensured, and its latest close date is then read.
        ClosingYear();
        var last = hr.Scalar<DateTime>("SELECT closedate FROM closing ORDER BY pyear DESC, period DESC LIMIT 1");
        var model = new PromotionSelectDto { EmployeeCode = employee, PromotionReasonCode = reason, PromotionDate = last, Audit = Stamp() };
        // A promotion dated on the last closing date itself is refused, so the date must fall
        // after it.
        var refusal = Refused<IPromotionAppService>(s => s.Save(model));
        Assert.Equal(string.Format(ValidatorRes.PromotionDateMustBeAfterLastClosingDate, $"{last:dd/MM/yyyy}"), refusal);
        // The message ends with the closing date in dd/MM/yyyy form.
        Assert.EndsWith($" {last:dd/MM/yyyy}", refusal);
        (model.PromotionDate, model.PromotionReasonCode) = (DateTime.Today, null);
        // With a valid date but no reason, the reason is reported as required.
        Assert.Equal(ValidatorRes.PromotionReasonCodeRequired, Refused<IPromotionAppService>(s => s.Save(model)));
        // The second promotion locks the first one.
        var first = Promote(setup, 100);
        Promote(setup, 100);
        var locked = Call<IPromotionAppService, PromotionSelectDto>(s => s.GetPromotion(first));
        locked.Audit = Stamp(false);
        // Editing the locked first promotion is refused as not editable.
        Assert.Equal(SharedKernel.Global.Resource.CommonRes.DataNotEditable, Refused<IPromotionAppService>(s => s.Save(locked, first)));
    }

    // ---- VacationCalculationMethods

    private VacationCalculationMethodsDto Method(string name, bool closed = false) => new()
    {
        Serial = Call<IVacationCalculationMethodsAppService, string>(s => s.GetNextSerial()), Name = name, Arabic_Name = name, Closed = closed, Audit = Stamp(),
        VacationCalculationMethodsAnnualDiscountNavigation = [new() { AnnualDiscountCalculate = 1 }, new() { AnnualDiscountCalculate = 2 }],
        VacationCalculationMethodsDetailNavigation = [new() { BlanceMonths = 6, BalanceLessTenYears = 10 }, new() { BlanceMonths = 12, BalanceLessTenYears = 21 }],
    };

    /// <summary>
    /// Save writes VacationCalcCode back into the model, and the helper returns it.
    /// </summary>
    private byte SaveMethod(VacationCalculationMethodsDto model)
    {
        Call<IVacationCalculationMethodsAppService, int>(s => s.Save(model, null));
        return model.VacationCalcCode.GetValueOrDefault();
    }

    /// <summary>
    /// Counts the method's annual-discount rows and detail rows, so that edits and removals can be
    /// checked against both tables.
    /// </summary>
    private (long, long) Children(byte code) => (hr.Scalar<long>("SELECT count(*) FROM vacationcalculationmethodsannualdiscount WHERE vacationcalccode = @code", new { code = (short)code }),
        hr.Scalar<long>("SELECT count(*) FROM vacationcalculationmethodsdetail WHERE vacationcalccode = @code", new { code = (short)code }));

    [Fact]
    public void VacationCalculationMethodSavesItsDiscountsAndDetailsAndCountsTheHolidays()
    {
        // The holiday count reads the latest closing year, so both holidays are dated in that
        // year.
        var year = ClosingYear();
        hr.Sql("INSERT INTO holidaysmap (daydate, name, arabic_name, type, myyear) VALUES (now(), 'Feast', 'Feast', 1, @year), (now(), 'Day', 'Day', 1, @year)", new { year });
        var model = Method($"Annual {hr.Unique()}");
        var code = SaveMethod(model);
        var other = SaveMethod(Method("Other"));
        Assert.NotEqual(code, other);
        // Each save consumes one serial. After two saves, the next serial is the first one plus 2.
        Assert.Equal(int.Parse(model.Serial) + 2, int.Parse(Call<IVacationCalculationMethodsAppService, string>(s => s.GetNextSerial())));
        var saved = Call<IVacationCalculationMethodsAppService, VacationCalculationMethodsDto>(s => s.GetById(code));
        Assert.Equal((2, 2), (saved.VacationCalculationMethodsAnnualDiscountNavigation.Count, saved.VacationCalculationMethodsDetailNavigation.Count));
        // NumberOfOfficialHolidays equals the number of holidaysmap rows for that year, which
        // includes the two just inserted.
        Assert.Equal(hr.Scalar<int>("SELECT count(*) FROM holidaysmap WHERE myyear = @year", new { year }), saved.NumberOfOfficialHolidays);
        Assert.True(saved.NumberOfOfficialHolidays >= 2);
        var edit = Method(model.Name);
        (edit.Serial, edit.Audit) = (model.Serial, Stamp(false));
        // The edit keeps one discount and one detail row.
        edit.VacationCalculationMethodsAnnualDiscountNavigation.RemoveAt(1);
        edit.VacationCalculationMethodsDetailNavigation.RemoveAt(1);
        Call<IVacationCalculationMethodsAppService, int>(s => s.Save(edit, code));
        // Saving the edit replaces the child rows, so one of each kind remains.
        Assert.Equal((1L, 1L), Children(code));
    }

    [Fact]
    public void VacationCalculationMethodListsSearchesAndRemoves()
    {
        // Each digit of the unique number is turned into a letter, so the name cannot match any
        // serial in a quick search.
        var name = "Method " + string.Concat(hr.Unique().ToString().Select(c => (char)('a' + c - '0'))); // no digit that a serial could match
        var open = Method(name);
        var openCode = SaveMethod(open);
        var closedCode = SaveMethod(Method(name, closed: true));
        var list = Call<IVacationCalculationMethodsAppService, IList<VacationCalculationMethodsListDto>>(s => s.GetList());
        // The list names a method "serial - name" and leaves out closed methods.
        Assert.Equal($"{open.Serial} - {name}", Assert.Single(list, m => m.VacationCalcCode == openCode).Name);
        Assert.DoesNotContain(list, m => m.VacationCalcCode == closedCode);
        // The quick search by name finds both methods, so closed methods are not filtered out of
        // the search.
        Assert.Equal(2, Call<IVacationCalculationMethodsAppService, PagingResult<VacationCalculationMethodsGridDto>>(s => s.GetAllSearch(new QuickSearchDto { IsQuickSearch = true, SrchQuickSearch = name })).Count);
        // A search on the open method's serial finds it but not the closed one, which has its own
        // serial.
        var bySerial = Call<IVacationCalculationMethodsAppService, PagingResult<VacationCalculationMethodsGridDto>>(s => s.GetAllSearch(new QuickSearchDto { IsQuickSearch = true, SrchQuickSearch = open.Serial }));
        Assert.Contains(bySerial.Items, m => m.VacationCalcCode == openCode);
        Assert.DoesNotContain(bySerial.Items, m => m.VacationCalcCode == closedCode);
        Call<IVacationCalculationMethodsAppService, int>(s => s.Remove(openCode));
        // Removing a method also deletes its discount and detail rows.
        Assert.Equal((0L, 0L), Children(openCode));
        Assert.Equal(HRCommonRes.NotExistdata, Refused<IVacationCalculationMethodsAppService>(s => s.GetById(openCode)));
        Assert.Equal(HRCommonRes.NotExistdata, Refused<IVacationCalculationMethodsAppService>(s => s.Remove(openCode)));
    }

    [Fact]
    public void VacationCalculationMethodRefusesATakenSerial()
    {
        var model = Method("First");
        SaveMethod(model);
        var again = Method("Second");
        again.Serial = model.Serial;
        // A new method reusing a taken serial is refused, with the serial formatted into the
        // message.
        Assert.Equal(string.Format(HRCommonRes.SerialEnteredUsedBeforeLabel, model.Serial), Refused<IVacationCalculationMethodsAppService>(s => s.Save(again, null)));
    }
}
