/*
 * Drives api/Employee over HTTP with its own Send and Call helpers and seeds the needed rows by
 * SQL. Band, Insurance, Location and Section each insert one row and return its code, and Body
 * builds the employee JSON from them. Tests post employees and read them back to check file
 * numbering, stored bands, images, list order and search labels. Other tests call the tax and
 * insurance calculators and compare them with numbers worked out in comments. Call fails on any
 * status other than 200, while Send returns the raw response for tests that expect 400. Tests that
 * change AppConfiguration.CountryCode or config parameters restore them in finally.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using DAL.HR.ApplicationContext;
using Models.HR.Resource;
using Xunit;

namespace HR.Tests;

/// <summary>Employees through api/Employee, and the insurance and tax rules those calls rest on.</summary>
[Collection("HR")]
public class EmployeeApiTests(HRFixture hr)
{
    /// <summary>
    /// Inserts a taxable band under a fresh code named "Band {code}", which the GetById test reads
    /// back. insurable is a text flag, and basicSalary marks whether the band counts toward the
    /// insurance basic salary.
    /// </summary>
    private int Band(string insurable, bool basicSalary)
    {
        var code = hr.Unique();
        hr.Sql("INSERT INTO basis (bandcode, name, arabic_name, taxable, insurable, insurancebasicsalary) VALUES (@code, @name, @ar, true, @insurable, @basicSalary)",
            new { code, name = $"Band {code}", ar = $"Band ar {code}", insurable, basicSalary });
        return code;
    }

    /// <summary>An insurance type with MinimumBasic 2000, BMAX 10000, BE 0.11, BC 0.19 and the given rule columns.</summary>
    private int Insurance(double? sc = null, double? pool = null, double? exemption = null, double? maxExemption = null, double? minBasic = null, double? maxBasic = null) =>
        hr.Scalar<int>("INSERT INTO insurancetype (name, minimumbasic, bmax, be, bc, percentofsc, percentofpool, exemptionpercentage, maximumexemption, minimuminsurancebasicsalary, maximuminsurancebasicsalary)"
            + " VALUES ('Insurance', 2000, 10000, 0.11, 0.19, @sc, @pool, @exemption, @maxExemption, @minBasic, @maxBasic) RETURNING insurancecode",
            new { sc = (object?)sc, pool = (object?)pool, exemption = (object?)exemption, maxExemption = (object?)maxExemption, minBasic = (object?)minBasic, maxBasic = (object?)maxBasic });

    /// <summary>
    /// The name "Place" shows up in search labels as "{code} - Place".
    /// </summary>
    private int Location() => hr.Scalar<int>("INSERT INTO location (name) VALUES ('Place') RETURNING locationcode");

    private string Section()
    {
        // The "S" prefix plus a unique number keeps the text code distinct; its name "Sales" shows
        // up as "{code} - Sales".
        var code = $"S{hr.Unique()}";
        hr.Sql("INSERT INTO section (sectioncode, name, arabic_name) VALUES (@code, 'Sales', 'Sales ar')", new { code });
        return code;
    }

    /// <summary>
    /// On POST, code is null and fileNumber is 0, and the program assigns both (the first test sees
    /// consecutive file numbers). A PUT passes the stored code and file number. sex false is a man
    /// and true is a woman, and subscriber "S-1" is read back from socialInsurance.
    /// </summary>
    private static object Body(string name, int insurance, (int Band, double Amount)[] bands, bool sex = false, int? location = null, string? section = null, int? code = null, int fileNumber = 0, string? image = null) =>
        new { employeeCode = code, fileNumber, name, arabic_Name = name + " ar", sex, locationCode = location, sectionCode = section, insuranceCode = insurance, userImage = image,
            salaryDetails = bands.Select(b => new { bandCode = b.Band, amount = b.Amount }), socialInsurance = new { subscriberNumber = "S-1" } };

    /// <summary>
    /// Returns the raw response so callers can check a failing status and its text themselves.
    /// </summary>
    private async Task<HttpResponseMessage> Send(HttpMethod method, string url, object? body = null, int user = 1)
    {
        var request = new HttpRequestMessage(method, "api/Employee" + url) { Content = body == null ? null : JsonContent.Create(body) };
        request.Headers.Add("UserId", user.ToString());
        return await hr.Client.SendAsync(request);
    }

    private async Task<JsonElement> Call(HttpMethod method, string url, object? body = null, int user = 1)
    {
        var response = await Send(method, url, body, user);
        var text = await response.Content.ReadAsStringAsync();
        // The response text is the assertion message, so a failure shows what the server answered.
        Assert.True(response.StatusCode == HttpStatusCode.OK, text);
        return JsonDocument.Parse(text).RootElement;
    }

    private Task<JsonElement> Post(object body) => Call(HttpMethod.Post, "", body);

    /// <summary>
    /// Reads the code from a POST answer or from a row of any list.
    /// </summary>
    private static int Code(JsonElement e) => e.GetProperty("employeeCode").GetInt32();

    /// <summary>
    /// Amounts are doubles, so they are compared to six decimal places.
    /// </summary>
    private static void Near(double expected, JsonElement e, string name) => Assert.Equal(expected, e.GetProperty(name).GetDouble(), 6);

    /// <summary>Basic 4000 (insurable basic salary), allowance 1000 (insurable "b") and bonus 500 (not insurable).</summary>
    private (int Band, double Amount)[] Salary() => [(Band("B", true), 4000), (Band("b", false), 1000), (Band("N", false), 500)];

    [Fact]
    public async Task PostNumbersGuidesAndInsuresEachNewEmployee()
    {
        // These rule values (PercentOfSC 0.1, PercentOfPool 80, maximum basic 3000) feed the
        // worked numbers below.
        var insurance = Insurance(sc: 0.1, pool: 80, maxBasic: 3000);
        // The two posts must take this number and the next one. Tests in one xUnit collection run
        // one at a time, so no other employee can be posted in between.
        var next = (await Call(HttpMethod.Get, "/GetNextFileNumber")).GetInt32();
        // Band 1 must exist for the second employee's salary. ON CONFLICT covers another test
        // having made it already.
        hr.Sql("INSERT INTO basis (bandcode, name) VALUES (1, 'Basic') ON CONFLICT DO NOTHING");
        var first = await Post(Body("First", insurance, Salary()));
        var second = await Post(Body("Second", insurance, [(1, 700)]));

        Assert.Equal([next, next + 1], new[] { first, second }.Select(e => e.GetProperty("fileNumber").GetInt32()));
        Assert.NotEqual(first.GetProperty("employeeGuide").GetString(), second.GetProperty("employeeGuide").GetString());
        Assert.Equal(next + 2, (await Call(HttpMethod.Get, "/GetNextFileNumber")).GetInt32());
        Near(700, await Call(HttpMethod.Get, $"/{Code(second)}"), "basicSalary"); // band 1 only
        var stored = await Call(HttpMethod.Get, $"/{Code(first)}");
        Assert.Equal(1, stored.GetProperty("active").GetInt32());
        // A new employee gets the fixed default resignation date.
        Assert.Equal(new DateTime(2112, 12, 12), stored.GetProperty("resignationDate").GetDateTime());
        Assert.Equal(first.GetProperty("employeeGuide").GetString(), stored.GetProperty("employeeGuide").GetString());
        // The total is 4000 + 1000 + 500 = 5500. basicSalary is 0 because the first employee has
        // no band 1: its bands are freshly numbered.
        Near(5500, stored, "totalSalary");
        Near(0, stored, "basicSalary");
        // 5000 insurable: 500 (PercentOfSC) + 80% of 5000 = 4500; basic salary 4000 capped at 3000, health 1% of it.
        var si = stored.GetProperty("socialInsurance");
        Near(4500, si, "maxBasic");
        // 0.11 × 4500 = 495 for the employee and 0.19 × 4500 = 855 for the company.
        Near(495, si, "basicEmployeeShare");
        Near(855, si, "basicCompanyShare");
        Near(3000, si, "insuranceBasicSalary");
        Near(30, si, "health");
        Assert.Equal("S-1", si.GetProperty("subscriberNumber").GetString());
    }

    [Fact]
    public async Task PostOutsideEgyptStoresAnActiveHRStatus()
    {
        // Status 7 must exist as an active row for the join below to find it.
        hr.Sql("INSERT INTO hrstatus (hrstatuscode, hractive) VALUES (7, 1) ON CONFLICT DO NOTHING");
        // CountryCode is shared with the running program and other tests, so it is saved and put
        // back in finally.
        var country = AppConfiguration.CountryCode;
        try
        {
            AppConfiguration.CountryCode = "SA";
            var code = Code(await Post(Body("Abroad", Insurance(), [])));
            // Posting with CountryCode "SA" must leave the employee on an HR status whose row has
            // hractive 1.
            Assert.Equal(1, hr.Scalar<int>("SELECT count(*) FROM employees e JOIN hrstatus h ON h.hrstatuscode = e.hrstatuscode WHERE h.hractive = 1 AND e.employeecode = @code", new { code }));
        }
        finally { AppConfiguration.CountryCode = country; }
    }

    [Fact]
    public async Task PutReplacesBandsAndRecalculatesInsurance()
    {
        var insurance = Insurance(maxBasic: 3000);
        var created = await Post(Body("Before", insurance, Salary()));
        // A brand-new band makes it possible to check that the three original bands were replaced,
        // not kept alongside.
        var basic = Band("B", true);
        await Call(HttpMethod.Put, $"/{Code(created)}", Body("After", insurance, [(basic, 2500)], code: Code(created), fileNumber: created.GetProperty("fileNumber").GetInt32()));

        var stored = await Call(HttpMethod.Get, $"/{Code(created)}");
        Assert.Equal("After", stored.GetProperty("name").GetString());
        Assert.Equal([(basic, 2500.0)], stored.GetProperty("customSalaryDetails").EnumerateArray().Select(b => (b.GetProperty("bandCode").GetInt32(), b.GetProperty("amount").GetDouble())));
        var si = stored.GetProperty("socialInsurance");
        // With no SC or pool rule, the sole insurable amount of 2500 is already inside the minimum
        // 2000 and BMAX 10000. It is also under the 3000 basic cap, so health is 1% of 2500 = 25.
        Near(2500, si, "maxBasic");
        Near(2500, si, "insuranceBasicSalary");
        Near(25, si, "health");
    }

    [Fact]
    public async Task DeleteRemovesTheEmployeeWithBandsAndInsurance()
    {
        var code = Code(await Post(Body("Leaver", Insurance(), Salary())));
        // A successful delete answers the number 200 in its body.
        Assert.Equal(200, (await Call(HttpMethod.Delete, $"/{code}")).GetInt32());
        // The three counts are summed, so a single zero proves the employee row, its bands and its
        // insurance row are all gone.
        Assert.Equal(0, hr.Scalar<long>("SELECT (SELECT count(*) FROM employees WHERE employeecode = @code) + (SELECT count(*) FROM salary_details WHERE employeecode = @code)"
            + " + (SELECT count(*) FROM socialinsurance WHERE employeecode = @code)", new { code }));
    }

    [Fact]
    public async Task UnknownIdAnswers400WithTheNotExistdataText()
    {
        // 1000 past the highest code keeps the id clear of any existing or newly posted employee.
        var missing = hr.Scalar<int>("SELECT coalesce(max(employeecode), 0) + 1000 FROM employees");
        foreach (var (method, body) in new (HttpMethod, object?)[] { (HttpMethod.Put, Body("Nobody", Insurance(), [], code: missing)), (HttpMethod.Delete, null) })
        {
            // Send is used instead of Call because a 400 is expected, and its body is the plain
            // resource text.
            var response = await Send(method, $"/{missing}", body);
            Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
            Assert.Equal(HRCommonRes.NotExistdata, await response.Content.ReadAsStringAsync());
        }
    }

    [Fact]
    public async Task GetByIdNamesTheBandsAndGivesTheImagePath()
    {
        var insurance = Insurance();
        var salary = Salary();
        var man = Code(await Post(Body("Man", insurance, salary)));
        // The image is sent as a base64 data URL with JPEG content.
        var woman = await Post(Body("Woman", insurance, [], sex: true, image: "data:image/jpeg;base64," + Convert.ToBase64String([1, 2, 3])));

        var stored = await Call(HttpMethod.Get, $"/{man}");
        // The stored rows are sorted by name so they line up with the order Salary created the
        // bands in.
        Assert.Equal(salary.Select(b => ($"Band {b.Band}", $"Band ar {b.Band}", b.Amount)),
            stored.GetProperty("customSalaryDetails").EnumerateArray().Select(b => (b.GetProperty("name").GetString(), b.GetProperty("arabic_Name").GetString(), b.GetProperty("amount").GetDouble())).OrderBy(b => b.Item1));
        // An employee posted without an image gets the default image path for a man.
        Assert.Equal("Images/male.png", stored.GetProperty("userImage").GetString());
        // The uploaded image is saved under the employee's guide with a .jpg extension.
        Assert.Equal($"Images/{woman.GetProperty("employeeGuide").GetString()}.jpg", (await Call(HttpMethod.Get, $"/{Code(woman)}")).GetProperty("userImage").GetString());
    }

    [Fact]
    public async Task GetAndGetListGiveEveryEmployeeTheListByFileNumber()
    {
        var insurance = Insurance();
        var first = await Post(Body("Early", insurance, []));
        var second = await Post(Body("Late", insurance, []));
        // The second one (its row rewritten last) moves ahead of the first in file-number order.
        await Call(HttpMethod.Put, $"/{Code(second)}", Body("Late", insurance, [], code: Code(second), fileNumber: first.GetProperty("fileNumber").GetInt32() - 1));
        int[] ours = [Code(first), Code(second)];

        // GET on the base route lists every employee, so it is narrowed to this test's two.
        var all = (await Call(HttpMethod.Get, "")).EnumerateArray().Where(e => ours.Contains(Code(e))).ToList();
        Assert.Equal(["Early", "Late"], all.OrderBy(Code).Select(e => e.GetProperty("name").GetString()));
        var list = (await Call(HttpMethod.Get, "/GetList")).EnumerateArray().Select(Code).Where(ours.Contains);
        // GetList orders by file number, so no Order() is applied here and the returned order
        // itself is checked.
        Assert.Equal([Code(second), Code(first)], list);
    }

    [Fact]
    public async Task SearchPagesLabelledRows()
    {
        var insurance = Insurance();
        var (location, section, token) = (Location(), Section(), $"Srch{hr.Unique()}");
        var man = Code(await Post(Body(token + "M", insurance, [], location: location, section: section)));
        var woman = Code(await Post(Body(token + "W", insurance, [], sex: true, location: location, section: section)));

        // With two matches, page 2 of size 1 holds one row, while count still gives the total of
        // 2.
        var page = await Call(HttpMethod.Post, "/GetEmployeeSearch", new { isQuickSearch = true, srchQuickSearch = token, pagingRequest = new { pageIndex = 2, pageSize = 1 } });
        Assert.Equal(2, page.GetProperty("count").GetInt32());
        Assert.Single(page.GetProperty("items").EnumerateArray());
        // The non-quick search filters by section only. It is sorted by code so the man posted
        // first comes first.
        var rows = (await Call(HttpMethod.Post, "/GetEmployeeSearch", new { isQuickSearch = false, srchSectionCode = section })).GetProperty("items").EnumerateArray().OrderBy(Code).ToList();
        Assert.Equal([man, woman], rows.Select(Code));
        Assert.Equal($"{man} - {token}M", rows[0].GetProperty("employeeName").GetString());
        // sexName is the resource label for each sex value.
        Assert.Equal([HRCommonRes.ManLabel, HRCommonRes.WomanLabel], rows.Select(r => r.GetProperty("sexName").GetString()));
        Assert.Equal($"{section} - Sales", rows[0].GetProperty("sectionName").GetString());
        Assert.Equal($"{location} - Place", rows[1].GetProperty("locationName").GetString());
    }

    [Fact]
    public async Task SalaryDetailsListTheBandRows()
    {
        var salary = Salary();
        var code = Code(await Post(Body("Paid", Insurance(), salary)));
        // GetSalaryDetails answers band rows of all employees, so only this employee's are kept.
        var rows = (await Call(HttpMethod.Get, "/GetSalaryDetails")).EnumerateArray().Where(r => r.GetProperty("employeeCode").GetInt32() == code);
        Assert.Equal(salary.Select(b => (b.Band, b.Amount)), rows.Select(r => (r.GetProperty("bandCode").GetInt32(), r.GetProperty("amount").GetDouble())).OrderBy(r => r.Item1));
    }

    [Fact]
    public async Task MonthlyTaxIsTheYearlyBracketTaxOverTwelve()
    {
        // Yearly: 36,000 is under the free 40,000; 60,000 = 1,500 + 750; 1,500,000 crosses every bracket up to 27.5%.
        foreach (var (monthly, tax) in new[] { (3000, 0.0), (5000, 2250 / 12.0), (125000, 357250 / 12.0) })
            Assert.Equal(tax, (await Call(HttpMethod.Get, $"/CalcMonthlyTax?amount={monthly}")).GetDouble(), 6);
    }

    [Fact]
    public async Task MonthlyInsuranceClampsTheAmountIntoMinimumAndBmax()
    {
        var insurance = Insurance();
        // With minimum 2000 and BMAX 10000, 500 is raised to 2000, 5000 is kept and 20000 is cut
        // to 10000. For 5000 the shares are 550 and 950.
        foreach (var (amount, basic) in new[] { (500, 2000), (5000, 5000), (20000, 10000) })
        {
            var result = await Call(HttpMethod.Get, $"/CalcMonthlyInsurance?insuranceCode={insurance}&insurableAmount={amount}");
            Near(basic, result, "maxBasic");
            Near(basic * 0.11, result, "basicEmployeeShare");
            Near(basic * 0.19, result, "basicCompanyShare");
        }
    }

    [Fact]
    public async Task SocialInsuranceAppliesTheFirstReliefRuleThenTheCaps()
    {
        var salary = Salary(); // 5000 insurable, 4000 of it basic salary
        // maxBasic is the insurable amount after the relief rule and caps, and the employee share
        // is 11% of it. insuranceBasicSalary comes from the 4000 basic-salary band after the
        // minimum and maximum, with health at 1% of it.
        async Task Check(int insurance, double maxBasic, double basicSalary)
        {
            var result = await Call(HttpMethod.Post, "/CalculateSocialInsurance", new { insuranceCode = insurance, salaryDetails = salary.Select(b => new { bandCode = b.Band, amount = b.Amount }) });
            Near(maxBasic, result, "maxBasic");
            Near(maxBasic * 0.11, result, "basicEmployeeShare");
            Near(basicSalary, result, "insuranceBasicSalary");
            Near(basicSalary * 0.01, result, "health");
        }
        await Check(Insurance(pool: 50, exemption: 0.8, maxExemption: 1000), 2500, 4000); // PercentOfPool is a percent and wins
        await Check(Insurance(exemption: 0.8, maxExemption: 1000, minBasic: 4500), 4000, 4500); // ExemptionPercentage is a factor; minimum raises
        // PercentOfSC gives 0.1 × 5000 = 500, added to the 3500 cap. The basic salary of 4000
        // meets a minimum of 4500 and a maximum of 3000, and ends at 3000.
        await Check(Insurance(sc: 0.1, maxExemption: 3500, minBasic: 4500, maxBasic: 3000), 4000, 3000); // capped at 3500, + 500; maximum wins
        await Check(Insurance(sc: 1.5), 10000, 4000); // 5000 + 7500 capped at BMAX
        var noMax = Insurance();
        // Insurance always writes BMAX 10000, so the column is cleared afterwards for the no-cap
        // case.
        hr.Sql("UPDATE insurancetype SET bmax = NULL WHERE insurancecode = @noMax", new { noMax });
        await Check(noMax, 5000, 4000); // no BMAX, no cap
    }

    [Fact]
    public async Task EmployeesBySectionAreTheCallersFiltered()
    {
        var insurance = Insurance();
        var (here, there, section, token) = (Location(), Location(), Section(), $"Alpha{hr.Unique()}");
        // named is at here with the section; unsectioned is at here with none; away is at there
        // with the section; nowhere has the section but no location.
        var named = Code(await Post(Body(token, insurance, [], location: here, section: section)));
        var unsectioned = Code(await Post(Body("Beta", insurance, [], location: here)));
        var away = Code(await Post(Body("Gamma", insurance, [], location: there, section: section)));
        var nowhere = Code(await Post(Body("Delta", insurance, [], section: section)));
        // User 2 is linked to unsectioned only, so a call as user 2 can return no other employee.
        hr.Sql("INSERT INTO securityuseremployee (securityusercode, employeecode) VALUES (2, @unsectioned)", new { unsectioned });
        int[] ours = [named, unsectioned, away, nowhere];
        // Keeps only this test's employees and sorts them, so the checks don't depend on other
        // rows or on the returned order.
        async Task<IEnumerable<int>> Find(string query, int user = 1) =>
            (await Call(HttpMethod.Get, "/GetEmployeesBySectionAndFilter?" + query, user: user)).EnumerateArray().Select(Code).Where(ours.Contains).Order();

        // The parameter is removed first so the default behaviour is tested whatever an earlier
        // run left.
        hr.Sql("DELETE FROM configparameter WHERE configkey = 'LocationManadatory'");
        Assert.Equal([named, away], await Find($"locationCode={here}&sectionCode={section}"));
        // The filter is the lower-cased token, yet it still finds the mixed-case name.
        Assert.Equal([named], await Find($"locationCode={here}&sectionCode={section}&filter={token.ToLower()}"));
        Assert.Equal([unsectioned], await Find($"locationCode={here}", user: 2));
        hr.Sql("INSERT INTO configparameter (configkey, configvalue) VALUES ('LocationManadatory', 'true')");
        try
        {
            // With LocationManadatory on and only a location given, both employees at here are
            // returned, including the one with no section, while away is left out.
            Assert.Equal([named, unsectioned], await Find($"locationCode={here}"));
        }
        finally
        {
            hr.Sql("DELETE FROM configparameter WHERE configkey = 'LocationManadatory'");
        }
    }
}
