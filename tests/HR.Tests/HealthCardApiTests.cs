/*
 * Exercises the health card HTTP endpoints end to end through the shared HR fixture. Each test
 * makes its own employees, adds cards through Add, and reads them back through the full list, the
 * single-card GET and the search POST. The list returns every card in the shared database, so each
 * test narrows it to the healthCardCode values it got back from POST. The tests cover the
 * one-card-per-employee rule, the audit fields, which employees a caller may search, and the
 * WFShowHijriDate parameter. That parameter is removed again in a finally block so later tests see
 * Gregorian dates.
 */
using Models.HR.Resource;
using Xunit;

namespace HR.Tests;

/// <summary>Health cards (api/HealthCard) through HTTP.</summary>
[Collection("HR")]
public class HealthCardApiTests(HRFixture hr)
{
    /// <summary>
    /// Cards is the resource root for GET, POST, PUT and DELETE. Search takes a filter body and
    /// answers a page whose rows sit under "items".
    /// </summary>
    private const string Cards = "api/HealthCard", Search = "api/HealthCard/GetHealthCardSearch";

    [Fact]
    public async Task PostAddsCardsThatGetAndGetAllReturn()
    {
        // Two employees are needed because an employee may hold only one card, as the next test
        // shows.
        int first = hr.NewEmployee(), second = hr.NewEmployee();
        int a = await Add(first, "A1"), b = await Add(second, "B1");

        // The list holds cards from every test in the collection, so only the two codes just
        // returned by Add are kept.
        var listed = (await hr.Send(HttpMethod.Get, Cards)).AsArray().Where(c => (int)c["healthCardCode"] == a || (int)c["healthCardCode"] == b);
        // Order() sorts the card numbers, so the check does not depend on the order of the list.
        Assert.Equal(["A1", "B1"], listed.Select(c => (string)c["cardNumber"]).Order());
        // The list labels and dates a card as the search does.
        var searched = Assert.Single((await hr.Send(HttpMethod.Post, Search, new { srchEmployeeCode = first }))["items"].AsArray());
        // The date "2024-01-10" is the issueDate that Add sends, shown without a time part in
        // issueDateStr. The employee name must match the search row for the same card.
        Assert.Equal(((string)searched["employeeName"], "2024-01-10"), listed.Where(c => (int)c["healthCardCode"] == a).Select(c => ((string)c["employeeName"], (string)c["issueDateStr"])).Single());
        var card = await hr.Send(HttpMethod.Get, $"{Cards}/{b}");
        // Unlike issueDateStr, the single-card GET returns issueDate as a full timestamp. "Cairo"
        // and creator 1 come from Add's fixed place and its default user.
        Assert.Equal((second, "B1", "Cairo", "2024-01-10T00:00:00", 1), ((int)card["employeeCode"], (string)card["cardNumber"], (string)card["issuePlace"], (string)card["issueDate"], (int)card["audit"]["createdBy"]));
    }

    [Fact]
    public async Task ASecondCardForAnEmployeeAnswers400OnAddAndOnEdit()
    {
        int first = hr.NewEmployee(), second = hr.NewEmployee();
        await Add(first, "1");
        var other = await Add(second, "2");
        // The first employee already has a card, so adding a second one is refused.
        await hr.Fails(HRCommonRes.HealthCardAlreadyExistsMsg, HttpMethod.Post, Cards, new { employeeCode = first, cardNumber = "3" });
        // Moving the other employee's card onto the first employee through PUT is refused in the
        // same way.
        await hr.Fails(HRCommonRes.HealthCardAlreadyExistsMsg, HttpMethod.Put, $"{Cards}/{other}", new { employeeCode = first, cardNumber = "2" });
        // The table is read directly to prove that neither refused call left a second row behind.
        Assert.Equal(1, hr.Scalar<int>("SELECT count(*) FROM healthcard WHERE employeecode = @first", new { first }));
    }

    [Fact]
    public async Task PutEditsTheCardAndKeepsItsCreator()
    {
        var e = hr.NewEmployee();
        // The card is created as user 2. The PUT below passes no user, and the card must then
        // report creator 2 and modifier 1.
        var code = await Add(e, "old", user: 2);
        await hr.Send(HttpMethod.Put, $"{Cards}/{code}", new { employeeCode = e, cardNumber = "new", issuePlace = "Giza", closed = true });

        var card = await hr.Send(HttpMethod.Get, $"{Cards}/{code}");
        // The PUT body carries no issueDate, and the stored date comes back null. A PUT therefore
        // replaces the card's fields instead of merging them.
        Assert.Equal(("new", "Giza", true, (string)null), ((string)card["cardNumber"], (string)card["issuePlace"], (bool)card["closed"], (string)card["issueDate"]));
        Assert.Equal((2, 1), ((int)card["audit"]["createdBy"], (int)card["audit"]["modifiedBy"]));
    }

    [Fact]
    public async Task DeleteRemovesTheCardAndUnknownCardsAnswerNotExistdata()
    {
        var code = await Add(hr.NewEmployee(), "gone");
        await hr.Send(HttpMethod.Delete, $"{Cards}/{code}");
        // After the delete, both a read and a second delete report NotExistdata.
        await hr.Fails(HRCommonRes.NotExistdata, HttpMethod.Get, $"{Cards}/{code}");
        await hr.Fails(HRCommonRes.NotExistdata, HttpMethod.Delete, $"{Cards}/{code}");
    }

    [Fact]
    public async Task SearchCoversOnlyTheCallersEmployeesByNameOrCode()
    {
        // A unique tag keeps the quick search from matching employees made by other tests.
        var tag = $"Health{hr.Unique()}";
        // The hidden employee is made for user 2. The other two are made with the fixture's
        // default user.
        int mine = hr.NewEmployee(tag), also = hr.NewEmployee(tag), hidden = hr.NewEmployee(tag, user: 2);
        foreach (var e in new[] { mine, also, hidden }) await Add(e, $"C{e}");

        // The body's user is replaced by the caller's.
        var found = (await hr.Send(HttpMethod.Post, Search, new { srchUserId = 2, isQuickSearch = true, srchQuickSearch = tag }))["items"].AsArray();
        // The body asks for user 2, yet only the default caller's two employees come back. The
        // hidden employee, which belongs to user 2, does not.
        Assert.Equal([$"C{mine}", $"C{also}"], found.Select(c => (string)c["cardNumber"]).Order());
        var row = Assert.Single((await hr.Send(HttpMethod.Post, Search, new { srchEmployeeCode = mine }))["items"].AsArray());
        // The employee name is shown as the code, a dash, then the name, which begins with the tag
        // and a space.
        Assert.StartsWith($"{mine}-{tag} ", (string)row["employeeName"]);
        // The card has no expiry date, so expireDateStr is an empty string rather than null.
        Assert.Equal(("2024-01-10", ""), ((string)row["issueDateStr"], (string)row["expireDateStr"]));
        // Even a search on the hidden employee's exact code finds nothing.
        Assert.Empty((await hr.Send(HttpMethod.Post, Search, new { srchEmployeeCode = hidden }))["items"].AsArray());
    }

    [Fact]
    public async Task SearchShowsHijriDatesWhenTheConfigParameterSaysSo()
    {
        var e = hr.NewEmployee();
        // The card is posted directly, not through Add, so that it can carry an expiry date and a
        // stored Hijri expiry text.
        await hr.Send(HttpMethod.Post, Cards, new { employeeCode = e, cardNumber = "H", issueDate = "2024-01-10", expireDate = "2025-01-10", expireDateHijri = "stored" });
        // The upsert sets the parameter to 'true' whether or not the key already exists.
        hr.Sql("INSERT INTO configparameter (configkey, configvalue) VALUES ('WFShowHijriDate', 'true') ON CONFLICT (configkey) DO UPDATE SET configvalue = 'true'");
        try
        {
            var row = Assert.Single((await hr.Send(HttpMethod.Post, Search, new { srchEmployeeCode = e }))["items"].AsArray());
            // With the parameter on, the issue date gets a computed Hijri form after " - ". The
            // expiry date instead shows the stored expireDateHijri text as given, and the card has
            // no invoice date, so that field is empty.
            Assert.Equal(("2024-01-10 - 1445/06/28", "2025-01-10 - stored", ""), ((string)row["issueDateStr"], (string)row["expireDateStr"], (string)row["invoiceDateStr"]));
            var listed = (await hr.Send(HttpMethod.Get, Cards)).AsArray().Single(c => (int)c["healthCardCode"] == (int)row["healthCardCode"]);
            // The full list must format the dates exactly as the search does.
            Assert.Equal(((string)row["issueDateStr"], (string)row["expireDateStr"]), ((string)listed["issueDateStr"], (string)listed["expireDateStr"]));
        }
        finally
        {
            // The parameter is deleted even when an assertion fails, because the database is
            // shared by the whole collection.
            hr.Sql("DELETE FROM configparameter WHERE configkey = 'WFShowHijriDate'");
        }
    }

    /// <summary>
    /// The card is posted as the given user with a fixed place and issue date. The new card's
    /// healthCardCode is read from the response.
    /// </summary>
    private async Task<int> Add(int employee, string number, int user = 1) =>
        (int)(await hr.Send(HttpMethod.Post, Cards, new { employeeCode = employee, cardNumber = number, issuePlace = "Cairo", issueDate = "2024-01-10" }, user))["healthCardCode"];
}
