/*
 * Drives the health ID card and resignation endpoints over HTTP through the shared HR fixture. A
 * health ID card's URL carries the employee code, which works because an employee may hold only
 * one card. A resignation is stored as fields on the employee's own row: saving fills them and
 * sets a posting date, and deleting clears them while the employee stays. The resignation search
 * shows only the employees that are linked to the caller or were created by the caller. Lookup
 * rows such as health ID types and resignation reasons are inserted with SQL so that search rows
 * can show their names.
 */
using Models.HR.Resource;
using Xunit;

namespace HR.Tests;

/// <summary>Health ID cards (api/EmployeeHealthIDCard) and resignations (api/EmployeeResignation) through HTTP.</summary>
[Collection("HR")]
public class HealthIDCardAndResignationApiTests(HRFixture hr)
{
    /// <summary>
    /// Both the card and resignation routes address a single record by employee code, not by a
    /// separate record code.
    /// </summary>
    private const string Cards = "api/EmployeeHealthIDCard", Resignations = "api/EmployeeResignation";

    [Fact]
    public async Task HealthIDCardsOfTwoEmployeesAreAddedListedFoundEditedAndRemoved()
    {
        // A health ID type is inserted directly so that the search can show its name, "Basic".
        var type = hr.Scalar<int>("INSERT INTO healthidtype (name, arabic_name, closed) VALUES ('Basic', 'Basic', false) RETURNING healthidtypecode");
        // The unique tag is part of both employees' names, so the quick search below matches only
        // these two.
        var tag = $"Card{hr.Unique()}";
        int first = hr.NewEmployee(tag), second = hr.NewEmployee(tag);
        foreach (var e in new[] { first, second })
            await hr.Send(HttpMethod.Post, Cards, new { employeeCode = e, cardNumber = $"C{e}", issuePlace = "Cairo", issueDate = "2024-01-10", healthIDTypeCode = type });

        // Rows are chosen by employeeCode because that is what identifies a card here.
        var listed = (await hr.Send(HttpMethod.Get, Cards)).AsArray().Where(c => (int)c["employeeCode"] == first || (int)c["employeeCode"] == second);
        Assert.Equal([$"C{first}", $"C{second}"], listed.OrderBy(c => (int)c["employeeCode"]).Select(c => (string)c["cardNumber"]));
        var found = (await hr.Send(HttpMethod.Post, $"{Cards}/GetEmployeeHealthIDCardSearch", new { isQuickSearch = true, srchQuickSearch = tag }))["items"].AsArray();
        Assert.Equal([first, second], found.Select(c => (int)c["employeeCode"]).Order());
        // Each search row shows the issue date without time and the type name looked up from
        // healthIDTypeCode.
        Assert.All(found, c => Assert.Equal(("2024-01-10", "Basic"), ((string)c["issueDateStr"], (string)c["healthIDTypeName"])));
        // Name, date string and type name are joined per row so that search rows and list rows,
        // both ordered by employee, compare one to one.
        Assert.Equal(found.Select(c => (string)c["employeeName"] + c["issueDateStr"] + c["healthIDTypeName"]), listed.OrderBy(c => (int)c["employeeCode"]).Select(c => (string)c["employeeName"] + c["issueDateStr"] + c["healthIDTypeName"]));

        // The PUT goes to the employee's code. Creator and modifier both come back as 1, since
        // every call here uses the same user.
        await hr.Send(HttpMethod.Put, $"{Cards}/{first}", new { employeeCode = first, cardNumber = "edited", issuePlace = "Giza" });
        var card = await hr.Send(HttpMethod.Get, $"{Cards}/{first}");
        Assert.Equal(("edited", "Giza", 1, 1), ((string)card["cardNumber"], (string)card["issuePlace"], (int)card["audit"]["createdBy"], (int)card["audit"]["modifiedBy"]));
        // The search must reflect the edit at once.
        var row = Assert.Single((await hr.Send(HttpMethod.Post, $"{Cards}/GetEmployeeHealthIDCardSearch", new { srchEmployeeCode = first }))["items"].AsArray());
        Assert.Equal("edited", (string)row["cardNumber"]);

        // Only the second card is deleted, and only its GET must now fail.
        await hr.Send(HttpMethod.Delete, $"{Cards}/{second}");
        await hr.Fails(HRCommonRes.NotExistdata, HttpMethod.Get, $"{Cards}/{second}");
    }

    [Fact]
    public async Task ASecondCardForAnEmployeeIsRefusedAndUnknownCardsAnswerNotExistdata()
    {
        var e = hr.NewEmployee();
        await hr.Send(HttpMethod.Post, Cards, new { employeeCode = e, cardNumber = "1" });
        // A second card for the same employee is refused even though its number differs.
        await hr.Fails(HRCommonRes.EmployeeHealthIDCardAlreadyExistsMsg, HttpMethod.Post, Cards, new { employeeCode = e, cardNumber = "2" });
        // Editing or deleting a card for an employee code that has no card reports NotExistdata.
        await hr.Fails(HRCommonRes.NotExistdata, HttpMethod.Put, $"{Cards}/999999", new { employeeCode = 999999, cardNumber = "x" });
        await hr.Fails(HRCommonRes.NotExistdata, HttpMethod.Delete, $"{Cards}/999999");
    }

    [Fact]
    public async Task AResignationIsSavedReadFoundAndRemovedWithTheEmployeesResignationFields()
    {
        var reason = Reason();
        var e = hr.NewEmployee();
        await hr.Send(HttpMethod.Post, Resignations, new { employeeCode = e, resignationCode = reason, resignationDate = "2025-06-30", hirable = true, resignationComment = "moving" });

        // The resignation is read back by employee code, and its date comes back as a full
        // timestamp.
        var read = await hr.Send(HttpMethod.Get, $"{Resignations}/{e}");
        Assert.Equal((reason, "2025-06-30T00:00:00", true, "moving"), ((int)read["resignationCode"], (string)read["resignationDate"], (bool)read["hirable"], (string)read["resignationComment"]));
        // The resignation lives on the employees row: the reason is stored there and a posting
        // date is filled in.
        Assert.Equal(1, hr.Scalar<int>("SELECT count(*) FROM employees WHERE employeecode = @e AND resignationcode = @reason AND resignationpostingdate IS NOT NULL", new { e, reason }));
        var row = Assert.Single((await hr.Send(HttpMethod.Post, $"{Resignations}/GetEmployeeResignationSearch", new { srchEmployeeCode = e }))["items"].AsArray());
        // The search row shows the reason's name and the date without time.
        Assert.Equal(("Personal", "2025-06-30", "moving"), ((string)row["resignationName"], (string)row["resignationDate"], (string)row["resignationComment"]));

        // Deleting the resignation keeps the employee but nulls all four resignation fields, as
        // the count below proves.
        await hr.Send(HttpMethod.Delete, $"{Resignations}/{e}");
        await hr.Fails(HRCommonRes.NotExistdata, HttpMethod.Get, $"{Resignations}/{e}");
        Assert.Equal(1, hr.Scalar<int>("SELECT count(*) FROM employees WHERE employeecode = @e AND resignationcode IS NULL AND resignationdate IS NULL AND hirable IS NULL AND resignationcomment IS NULL", new { e }));
    }

    [Fact]
    public async Task ResignationSearchCoversOnlyEmployeesLinkedToOrCreatedByTheCallerAndUnknownsAnswer400()
    {
        var reason = Reason();
        // callers is linked to the default user and linked is made for user 2. created starts
        // linked to the default user.
        int callers = hr.NewEmployee(), linked = hr.NewEmployee(user: 2), created = hr.NewEmployee();
        // created loses its user link and is marked as created by user 2, so only the created-by
        // rule can make it visible to user 2.
        hr.Sql("DELETE FROM securityuseremployee WHERE employeecode = @created; UPDATE employees SET createdby = 2 WHERE employeecode = @created", new { created });
        foreach (var e in new[] { callers, linked, created })
            await hr.Send(HttpMethod.Post, Resignations, new { employeeCode = e, resignationCode = reason, resignationDate = "2025-01-01" });

        // The call runs as user 2 while the body asks for user 1. Only the three employees of this
        // test are kept from the shared results.
        var seen = (await hr.Send(HttpMethod.Post, $"{Resignations}/GetEmployeeResignationSearch", new { srchUserId = 1 }, user: 2))["items"].AsArray()
            .Select(r => (int)r["employeeCode"]).Where(e => e == callers || e == linked || e == created);
        // linked and created are visible to user 2, while callers is not, so the body's srchUserId
        // does not choose whose employees are searched.
        Assert.Equal([linked, created], seen.Order());

        // A resignation for an unknown employee is refused with the employee-not-found message.
        await hr.Fails(ValidatorRes.EmployeeNotFoundMsg, HttpMethod.Post, Resignations, new { employeeCode = 999999, resignationCode = reason });
        // A fresh employee has no resignation, so deleting one reports NotExistdata.
        await hr.Fails(HRCommonRes.NotExistdata, HttpMethod.Delete, $"{Resignations}/{hr.NewEmployee()}");
    }

    /// <summary>
    /// Each call inserts a new reason named "Personal" and returns its code, so tests never share a
    /// reason row.
    /// </summary>
    private int Reason() => hr.Scalar<int>("INSERT INTO resignationreason (name, arabic_name) VALUES ('Personal', 'Personal') RETURNING resignationcode");
}
