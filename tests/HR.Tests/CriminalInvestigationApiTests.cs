/*
 * Exercises the criminal-investigation endpoints over HTTP through the shared fixture. Each test
 * makes fresh employees with hr.NewEmployee, adds records through Add, then reads them back by
 * GET, by the full list or by the search POST, and checks the JSON fields. A record is addressed
 * by its employee's code in the URL, and a second POST for the same employee must answer 400 with
 * a resource message. The search test turns on the WFShowHijriDate config row and deletes it in
 * finally, so the other tests sharing the database see the default date format.
 */
using System.Text.Json.Nodes;
using Models.HR.Resource;
using Xunit;

namespace HR.Tests;

/// <summary>Criminal investigations (api/EmployeeCriminalInvestigation), one per employee, keyed by the employee, through HTTP.</summary>
[Collection("HR")]
public class CriminalInvestigationApiTests(HRFixture hr)
{
    /// <summary>
    /// Records is the route for POST, GET, PUT and DELETE. Search is a POST that takes a filter
    /// body and answers an object whose "items" array holds the rows.
    /// </summary>
    private const string Records = "api/EmployeeCriminalInvestigation", Search = "api/EmployeeCriminalInvestigation/GetEmployeeCriminalInvestigationSearch";

    [Fact]
    public async Task PostAddsInvestigationsThatGetAndGetAllReturnWithTheEmployeeAsOldValue()
    {
        // Two fresh employees let the full list be narrowed to this test's rows, whatever other
        // tests have stored.
        int first = hr.NewEmployee(), second = hr.NewEmployee();
        await Add(first, "A1");
        await Add(second, "B1");

        // GET on the base route answers every record, so the filter keeps only the two posted
        // here.
        var listed = (await hr.Send(HttpMethod.Get, Records)).AsArray().Where(c => (int)c["employeeCode"] == first || (int)c["employeeCode"] == second);
        // Order() makes the check independent of the order the list comes back in.
        Assert.Equal(["A1", "B1"], listed.Select(c => (string)c["cardNumber"]).Order());
        // The search row's label and issue-date text are compared with the same fields of the list
        // row, so both endpoints must format them alike.
        var searched = Assert.Single((await hr.Send(HttpMethod.Post, Search, new { srchEmployeeCode = first }))["items"].AsArray());
        Assert.Equal(((string)searched["employeeName"], (string)searched["issueDateStr"]), listed.Where(c => (int)c["employeeCode"] == first).Select(c => ((string)c["employeeName"], (string)c["issueDateStr"])).Single());
        var record = await hr.Send(HttpMethod.Get, $"{Records}/{second}");
        // oldValue comes back as the employee code, which a PUT sends back unchanged. createdBy is
        // 1 because Add posts as user 1 by default.
        Assert.Equal(("B1", "Cairo", "IN-1", second, 1), ((string)record["cardNumber"], (string)record["issuePlace"], (string)record["incomingNumber"], (int)record["oldValue"], (int)record["audit"]["createdBy"]));
    }

    [Fact]
    public async Task ASecondInvestigationForAnEmployeeAnswers400()
    {
        var e = hr.NewEmployee();
        await Add(e, "1");
        await hr.Fails(HRCommonRes.EmployeeCriminalInvestigationAlreadyExistsMsg, HttpMethod.Post, Records, new { employeeCode = e, cardNumber = "2" });
        // The rejected POST left the first record as it was.
        Assert.Equal("1", (string)(await hr.Send(HttpMethod.Get, $"{Records}/{e}"))["cardNumber"]);
    }

    [Fact]
    public async Task PutEditsTheInvestigationKeepsItsCreatorAndCannotChangeItsEmployee()
    {
        int e = hr.NewEmployee(), other = hr.NewEmployee();
        // The record is created as user 2, so the creator can be told apart from the modifier
        // (user 1) after the PUT.
        await Add(e, "old", user: 2);
        // issuePlace is left out of the body and reads back as null below, so a PUT replaces the
        // stored fields rather than merging them.
        await hr.Send(HttpMethod.Put, $"{Records}/{e}", new { employeeCode = e, oldValue = e, cardNumber = "new", comment = "checked" });

        var record = await hr.Send(HttpMethod.Get, $"{Records}/{e}");
        Assert.Equal(("new", "checked", (string)null, 2, 1), ((string)record["cardNumber"], (string)record["comment"], (string)record["issuePlace"], (int)record["audit"]["createdBy"], (int)record["audit"]["modifiedBy"]));
        // An employeeCode that differs from oldValue is refused, and the GET below confirms
        // nothing moved to the other employee.
        await hr.Fails(HRCommonRes.EmployeeCriminalInvestigationCanNotChangeEmployeeMsg, HttpMethod.Put, $"{Records}/{e}", new { employeeCode = other, oldValue = e, cardNumber = "x" });
        await hr.Fails(HRCommonRes.NotExistdata, HttpMethod.Get, $"{Records}/{other}");
    }

    [Fact]
    public async Task DeleteRemovesTheInvestigationAndUnknownOnesAnswerNotExistdata()
    {
        var e = hr.NewEmployee();
        await Add(e, "gone");
        await hr.Send(HttpMethod.Delete, $"{Records}/{e}");
        await hr.Fails(HRCommonRes.NotExistdata, HttpMethod.Get, $"{Records}/{e}");
        // A second DELETE of the same key gets the same NotExistdata answer as a GET of it.
        await hr.Fails(HRCommonRes.NotExistdata, HttpMethod.Delete, $"{Records}/{e}");
    }

    [Fact]
    public async Task SearchFindsByNameOrCodeAndShowsHijriDatesWhenTheConfigParameterSaysSo()
    {
        // The unique tag makes the quick search match only these two employees, whose names become
        // "{tag} {n}".
        var tag = $"Criminal{hr.Unique()}";
        int first = hr.NewEmployee(tag), second = hr.NewEmployee(tag);
        await Add(first, "A");
        // The second record is posted with its own issueDateHijri text and an expire date, for the
        // Hijri check further down.
        await hr.Send(HttpMethod.Post, Records, new { employeeCode = second, cardNumber = "B", issueDate = "2024-01-10", issueDateHijri = "stored", expireDate = "2025-01-10" });

        var found = (await hr.Send(HttpMethod.Post, Search, new { isQuickSearch = true, srchQuickSearch = tag }))["items"].AsArray();
        Assert.Equal([first, second], found.Select(c => (int)c["employeeCode"]).Order());
        // A computed column of the row sorts the search, here the label, last first and one a page.
        var sorted = (await hr.Send(HttpMethod.Post, Search, new { isQuickSearch = true, srchQuickSearch = tag, pagingRequest = new { sortBy = "EmployeeName", sortDirection = 1, pageSize = 1 } }))["items"].AsArray();
        Assert.Equal(second, (int)Assert.Single(sorted)["employeeCode"]);
        var row = Assert.Single((await hr.Send(HttpMethod.Post, Search, new { srchEmployeeCode = first }))["items"].AsArray());
        // The label is "code-name" and the name is "tag n", hence the trailing space in the
        // prefix.
        Assert.StartsWith($"{first}-{tag} ", (string)row["employeeName"]);
        // Without the config row each date is shown as the plain date, and a missing expire date
        // gives "".
        Assert.Equal(("A", "2024-01-10", ""), ((string)row["cardNumber"], (string)row["issueDateStr"], (string)row["expireDateStr"]));

        // The upsert works whether or not the row already exists.
        hr.Sql("INSERT INTO configparameter (configkey, configvalue) VALUES ('WFShowHijriDate', 'true') ON CONFLICT (configkey) DO UPDATE SET configvalue = 'true'");
        try
        {
            row = Assert.Single((await hr.Send(HttpMethod.Post, Search, new { srchEmployeeCode = second }))["items"].AsArray());
            // With the parameter on, each date gets " - " and a Hijri part. The stored
            // issueDateHijri text is used as given, while the expire date, which has none stored,
            // gets a Hijri value from the program.
            Assert.Equal(("2024-01-10 - stored", "2025-01-10 - 1446/07/10"), ((string)row["issueDateStr"], (string)row["expireDateStr"]));
        }
        finally
        {
            // The row is deleted in finally, so a failed assertion cannot leave Hijri output on
            // for later tests.
            hr.Sql("DELETE FROM configparameter WHERE configkey = 'WFShowHijriDate'");
        }
    }

    /// <summary>
    /// Posts a full record with the fixed place, date and incoming number that the first test reads
    /// back; user sets the caller.
    /// </summary>
    private Task<JsonNode> Add(int employee, string number, int user = 1) =>
        hr.Send(HttpMethod.Post, Records, new { employeeCode = employee, cardNumber = number, issuePlace = "Cairo", issueDate = "2024-01-10", incomingNumber = "IN-1" }, user);
}
