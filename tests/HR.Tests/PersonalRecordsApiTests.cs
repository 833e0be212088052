/*
 * Drives the marital status change, Lapor office receipt and military data endpoints through the
 * fixture's HTTP client and checks what they store and return. Each test makes its own employees
 * and lookup rows under fresh unique names, so a quick search on that name can match only that
 * test's record. Beside each tested record a second one is added for another employee, so a search
 * that ignored its filter would return two rows and break the Assert.Single calls. Marital status
 * serials are read straight from the app service inside a DI scope, not over HTTP.
 */
using System.Text.Json.Nodes;
using BLL.HR._IAppServices.Personal;
using Models.HR.Resource;
using Xunit;

namespace HR.Tests;

/// <summary>Marital status changes, Lapor office receipts and military data through HTTP.</summary>
[Collection("HR")]
public class PersonalRecordsApiTests(HRFixture hr)
{
    /// <summary>
    /// Base route of the marital status endpoints; the reads, searches and the current status
    /// lookup append their own segments to it.
    /// </summary>
    private const string Changes = "api/ChangeMaritalStatus";

    [Fact]
    public async Task MaritalStatusChangesAreAddedEditedFoundAndReadBackAndSetTheEmployeesStatus()
    {
        // Each call inserts a new lookup row; these names come back in the search grid as
        // oldStatusName and newStatusName.
        int single = Status("Single"), married = Status("Married"), widowed = Status("Widowed");
        var tag = $"Marital{hr.Unique()}";
        var e = hr.NewEmployee(tag);
        // The same serial is sent again on the edit below, so keeping its own serial must not
        // count as a serial used before.
        var serial = NextSerial();
        await hr.Send(HttpMethod.Post, Changes, new { employeeCode = e, oldStatus = single, newStatus = married, effectDate = "2025-03-01", serial });
        // The other employee's change uses the next serial, so the two posts do not collide on the
        // serial check.
        await hr.Send(HttpMethod.Post, Changes, new { employeeCode = hr.NewEmployee(), oldStatus = single, newStatus = married, effectDate = "2025-03-01", serial = NextSerial() });
        // Adding a change sets the employee's current status to its newStatus.
        Assert.Equal(married, (int)await hr.Send(HttpMethod.Get, $"{Changes}/GetEmployeeMaritalStatus/{e}"));

        // Assert.Single proves that srchEmployeeCode leaves out the other employee's change.
        var code = (int)Assert.Single((await hr.Send(HttpMethod.Post, $"{Changes}/GetAllSearch", new { srchEmployeeCode = e }))["items"].AsArray())["changeMaritalStatusCode"];
        await hr.Send(HttpMethod.Put, Changes, new { changeMaritalStatusCode = code, employeeCode = e, oldStatus = single, newStatus = widowed, effectDate = "2025-03-02", serial });
        var read = await hr.Send(HttpMethod.Get, $"{Changes}/{code}");
        // effectDate comes back as a date-time at midnight, and the audit names user 1 as the
        // editor.
        Assert.Equal((widowed, serial, "2025-03-02T00:00:00", 1), ((int)read["newStatus"], (int)read["serial"], (string)read["effectDate"], (int)read["audit"]["modifiedBy"]));
        var row = Assert.Single((await hr.Send(HttpMethod.Post, $"{Changes}/GetAllSearch", new { isQuickSearch = true, srchQuickSearch = tag }))["items"].AsArray());
        Assert.Equal((code, serial, "Single", "Widowed"), ((int)row["changeMaritalStatusCode"], (int)row["serial"], (string)row["oldStatusName"], (string)row["newStatusName"]));
        // Editing the change moves the employee's current status to the new value as well.
        Assert.Equal(widowed, (int)await hr.Send(HttpMethod.Get, $"{Changes}/GetEmployeeMaritalStatus/{e}"));
    }

    [Fact]
    public async Task NextSerialFollowsTheHighestAndAUsedSerialIsRefused()
    {
        int e = hr.NewEmployee(), serial = NextSerial();
        // Change() inserts new status rows on each call, so the second post differs in statuses
        // but shares the serial; the refusal can only come from the serial.
        object Change() => new { employeeCode = e, oldStatus = Status("A"), newStatus = Status("B"), effectDate = "2025-01-01", serial };
        await hr.Send(HttpMethod.Post, Changes, Change());
        // After serial is stored, the next serial is serial + 1.
        Assert.Equal(serial + 1, NextSerial());
        // The refusal text is the resource label with the used serial filled in.
        await hr.Fails(string.Format(HRCommonRes.SerialEnteredUsedBeforeLabel, serial), HttpMethod.Post, Changes, Change());
    }

    [Fact]
    public async Task LaporOfficeReceiptsAreAddedEditedFoundReadAndRemoved()
    {
        // With code 0 (add) the place is "Cairo", and with a real code (edit) it is "Giza", the
        // two values the helper checks.
        var row = await AddEditFindReadRemove("api/LaporOfficeReceipt", "workCubeCode", "cubeIssuePlace",
            (code, e) => new { workCubeCode = code, employeeCode = e, cubeIssueDate = "2025-01-05", cubeIssuePlace = code == 0 ? "Cairo" : "Giza", cubeIssueNumber = "LR-1", cubeSavedDate = "2025-02-01" });
        // Unlike the marital effectDate, these dates come back as plain dates without a time part.
        Assert.Equal(("2025-01-05", "2025-02-01"), ((string)row["cubeIssueDate"], (string)row["cubeSavedDate"]));
    }

    [Fact]
    public async Task MilitaryDataRecordsAreAddedEditedFoundReadAndRemoved()
    {
        // The lookup rows are inserted by SQL so that the grid can show their names with the
        // record.
        var military = hr.Scalar<int>("INSERT INTO military (name, arabic_name) VALUES ('Exempt', 'Exempt') RETURNING militarycode");
        var city = hr.Scalar<int>("INSERT INTO cities (name, arabic_name, outofbussystem, transportation2) VALUES ('Cairo', 'Cairo', false, false) RETURNING citycode");
        var row = await AddEditFindReadRemove("api/MilitaryData", "militaryDataCode", "district",
            (code, e) => new { militaryDataCode = code, employeeCode = e, militaryCode = military, cityCode = city, militaryDate = "2015-01-01", militaryExpireDate = "2030-01-01", district = code == 0 ? "Cairo" : "Giza", certificationNumber = "MC-1" });
        // militaryName and cityName are the names of the two lookup rows inserted above.
        Assert.Equal(("Exempt", "Cairo", "2030-01-01"), ((string)row["militaryName"], (string)row["cityName"], (string)row["militaryExpireDate"]));
    }

    [Fact]
    public async Task UnknownIdsAnswer400WithTheNotExistdataText()
    {
        // 999999 is used as an id that no row holds, for every verb and endpoint below.
        var e = hr.NewEmployee();
        await hr.Fails(HRCommonRes.NotExistdata, HttpMethod.Get, $"{Changes}/999999");
        await hr.Fails(HRCommonRes.NotExistdata, HttpMethod.Get, $"{Changes}/GetEmployeeMaritalStatus/999999");
        await hr.Fails(HRCommonRes.NotExistdata, HttpMethod.Put, Changes, new { changeMaritalStatusCode = 999999, employeeCode = e, oldStatus = Status("A"), newStatus = Status("B"), effectDate = "2025-01-01", serial = 1 });
        // The PUT bodies carry only the key, the employee and a few text fields, since the missing
        // id is what gets refused.
        await hr.Fails(HRCommonRes.NotExistdata, HttpMethod.Put, "api/LaporOfficeReceipt", new { workCubeCode = 999999, employeeCode = e, cubeIssuePlace = "x", cubeIssueNumber = "x" });
        await hr.Fails(HRCommonRes.NotExistdata, HttpMethod.Put, "api/MilitaryData", new { militaryDataCode = 999999, employeeCode = e, district = "x", certificationNumber = "x" });
        await hr.Fails(HRCommonRes.NotExistdata, HttpMethod.Delete, "api/LaporOfficeReceipt/999999");
        await hr.Fails(HRCommonRes.NotExistdata, HttpMethod.Delete, "api/MilitaryData/999999");
    }

    /// <summary>
    /// Adds a record (code, employee) for two employees, finds one by its employee's name, edits field to "Giza", reads it,
    /// finds it by employee code, removes it; returns the edited grid row.
    /// </summary>
    private async Task<JsonNode> AddEditFindReadRemove(string api, string key, string field, Func<int, int, object> record)
    {
        var name = $"Record{hr.Unique()}";
        var e = hr.NewEmployee(name);
        // A record for an unrelated employee is added first, so the searches below must filter to
        // be single.
        await hr.Send(HttpMethod.Post, api, record(0, hr.NewEmployee()));
        await hr.Send(HttpMethod.Post, api, record(0, e));
        var code = (int)Assert.Single((await hr.Send(HttpMethod.Post, $"{api}/GetAllSearch", new { isQuickSearch = true, srchQuickSearch = name }))["items"].AsArray())[key];
        // Confirms the add stored "Cairo" before the edit changes it.
        Assert.Equal("Cairo", (string)(await hr.Send(HttpMethod.Get, $"{api}/{code}"))[field]);
        await hr.Send(HttpMethod.Put, api, record(code, e));
        var read = await hr.Send(HttpMethod.Get, $"{api}/{code}");
        // Both audit users are 1, so the edit leaves createdBy as it was and sets modifiedBy.
        Assert.Equal(("Giza", 1, 1), ((string)read[field], (int)read["audit"]["createdBy"], (int)read["audit"]["modifiedBy"]));
        // The row returned to the caller is this employee-code search result, taken after the
        // edit.
        var row = Assert.Single((await hr.Send(HttpMethod.Post, $"{api}/GetAllSearch", new { srchEmployeeCode = e }))["items"].AsArray());
        Assert.Equal(code, (int)row[key]);
        await hr.Send(HttpMethod.Delete, $"{api}/{code}");
        // After removal a read of the same code answers with the not-exist text.
        await hr.Fails(HRCommonRes.NotExistdata, HttpMethod.Get, $"{api}/{code}");
        return row;
    }

    /// <summary>
    /// Inserts a marital status row with the name in both name columns and returns its generated
    /// code.
    /// </summary>
    private int Status(string name) => hr.Scalar<int>("INSERT INTO maritalstatus (name, arabic_name) VALUES (@name, @name) RETURNING maritalcode", new { name });

    private int NextSerial()
    {
        // The service comes from a new scope, which is disposed right after GetNextSerial returns.
        var service = hr.Service<IChangeMaritalStatusAppService>(out var scope);
        using (scope) return service.GetNextSerial();
    }
}
