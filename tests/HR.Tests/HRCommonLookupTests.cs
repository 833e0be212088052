/*
 * Calls IHRCommonAppService directly, resolved from the running program's container through
 * hr.Service rather than over HTTP. Each test seeds rows by SQL under unique names or codes, then
 * checks what the lookups return. Table lookups must hide closed rows, while grades and education
 * types list all rows. Positions come from a section's budget rows, a document lookup answers one
 * row or null, and the closing lookup gives the month after the last closed period. The enum and
 * gender lookups give fixed codes with resource or literal names.
 */
using BLL.HR._IAppServices;
using Models.HR.Resource;
using SharedKernel.Global.Dto;
using Xunit;

namespace HR.Tests;

/// <summary>The shared lookups of HRCommonAppService that have a source, as the program resolves IHRCommonAppService.</summary>
[Collection("HR")]
public class HRCommonLookupTests(HRFixture hr)
{
    private T Call<T>(Func<IHRCommonAppService, T> call)
    {
        // Each call gets its own scope, which is disposed once call returns, so call should hand
        // back data already read, like the lists here.
        var service = hr.Service<IHRCommonAppService>(out var scope);
        using (scope) return call(service);
    }

    [Fact]
    public void TableLookupsListOnlyTheOpenRowsByName()
    {
        // Each pair holds a lookup and an insert that adds one open and one closed row named "Open
        // n" and "Closed n". Tables with a text key get codes built from n.
        var checks = new (Func<IHRCommonAppService, List<LookupDto>> Lookup, string Insert)[]
        {
            (s => s.GetAccountList(), "INSERT INTO account (accountcode, name, arabic_name, closed) VALUES ('O' || @n, @open, @open, false), ('C' || @n, @closed, @closed, true)"),
            (s => s.GetCalculateTypeList(), "INSERT INTO calculatetypes (name, arabic_name, closed) VALUES (@open, @open, false), (@closed, @closed, true)"),
            (s => s.GetSpecialRegisterList(), "INSERT INTO specialregister (name, arabic_name, closed) VALUES (@open, @open, false), (@closed, @closed, true)"),
            (s => s.GetSystemPaymentList(), "INSERT INTO systempayment (name, arabic_name, closed) VALUES (@open, @open, false), (@closed, @closed, true)"),
            (s => s.GetTaxSheetBandList(), "INSERT INTO taxsheetband (name, arabic_name, closed) VALUES (@open, @open, false), (@closed, @closed, true)"),
            (s => s.GetTaxTotal2023List(), "INSERT INTO taxtotal2023 (taxtotal2023code, name, arabic_name, closed) VALUES ('O' || @n, @open, @open, false), ('C' || @n, @closed, @closed, true)"),
        };
        foreach (var (lookup, insert) in checks)
        {
            // A fresh n per table keeps the names from matching rows left by other tests.
            var n = hr.Unique().ToString();
            hr.Sql(insert, new { n, open = $"Open {n}", closed = $"Closed {n}" });
            var names = Call(lookup).Select(l => l.LookupName).ToList();
            Assert.Contains($"Open {n}", names);
            Assert.DoesNotContain($"Closed {n}", names);
        }
    }

    [Fact]
    public void GradesAndEducationTypesListEveryRow()
    {
        var name = $"Grade {hr.Unique()}";
        // Both rows share the name and are found in their lookups by the codes returned here.
        var grade = hr.Scalar<int>("INSERT INTO grade (serial, name, arabic_name) VALUES ('1', @name, @name) RETURNING gradecode", new { name });
        var education = hr.Scalar<int>("INSERT INTO educationtype (name, arabic_name) VALUES (@name, @name) RETURNING educationtypecode", new { name });
        Assert.Equal(name, Assert.Single(Call(s => s.GetMainGrade()), l => l.LookupCode == grade).LookupName);
        Assert.Equal(name, Assert.Single(Call(s => s.GetEducationTypeList()), l => l.EducationTypeCode == education).Name);
    }

    [Fact]
    public void PositionsOfASectionAreThoseItsBudgetNames()
    {
        var n = hr.Unique();
        hr.Sql("INSERT INTO position (positioncode, name, arabic_name) VALUES ('A' || @n, 'Clerk', 'Clerk'), ('B' || @n, 'Driver', 'Driver'), ('C' || @n, 'Chief', 'Chief')", new { n = n.ToString() });
        // Positions A and B are budgeted to section S{n} and C to O{n}, so the lookup for S{n}
        // must give A and B only. Order() ignores the lookup's own order.
        hr.Sql("INSERT INTO budget (sectioncode, positioncode, serialauto) VALUES (@s, 'A' || @n, 1), (@s, 'B' || @n, 2), (@o, 'C' || @n, 3)", new { n = n.ToString(), s = $"S{n}", o = $"O{n}" });
        Assert.Equal([$"A{n}", $"B{n}"], Call(s => s.GetAllPositionsBySectionCode($"S{n}")).Select(p => p.PositionCode).Order());
    }

    [Fact]
    public void ExpirationDurationDocumentIsTheDocumentsRowOrNull()
    {
        var code = hr.Unique();
        hr.Sql("INSERT INTO localdocumentandcertification (doccode, name, arabic_name, expiredurationbyyears, expiredurationbymonths, mdt) VALUES (@code, 'Licence', 'Licence', 2, 24, now())", new { code });
        var document = Call(s => s.GetExpirationDurationDocument(code));
        // The stored 2 years and 24 months come back as doubles.
        Assert.Equal(("Licence", 2d, 24d), (document.Name, document.ExpireDurationByYears, document.ExpireDurationByMonths));
        // A negative code matches no document, and the lookup answers null.
        Assert.Null(Call(s => s.GetExpirationDurationDocument(-code)));
    }

    [Fact]
    public void ClosingMonthAndYearFollowTheLastClosedPeriod()
    {
        // Emptying the table defines the no-closing case, which answers year 0 and month 1.
        hr.Sql("DELETE FROM closing");
        var none = Call(s => s.GetClosingMonthAndYear());
        Assert.Equal((0, 1), (none.ClosingYear, none.ClosingMonth));
        // ON CONFLICT keeps rows that already exist, so the expected values come from the table's
        // maxima, not from these literals.
        hr.Sql("INSERT INTO closing (pyear, period, closedate) VALUES (2001, 1, '2001-01-31'), (2001, 2, '2001-02-28') ON CONFLICT DO NOTHING");
        var year = hr.Scalar<int>("SELECT max(pyear) FROM closing");
        var closed = hr.Scalar<int>("SELECT max(period) FROM closing WHERE pyear = @year", new { year });
        var result = Call(s => s.GetClosingMonthAndYear());
        // The month is the one after the last closed period, wrapping with % 12 + 1: period 2
        // gives 3 and period 12 gives 1. The year stays the last closed year.
        Assert.Equal((year, closed % 12 + 1), (result.ClosingYear, result.ClosingMonth));
    }

    [Fact]
    public void GenderAndEnumLookupsNameEachValue()
    {
        // Code 0 is a man and 1 a woman, the same values that Body's sex flag maps to.
        Assert.Equal([(0, HRCommonRes.ManLabel), (1, HRCommonRes.WomanLabel)], Call(s => s.GetGender()).Select(l => (l.LookupCode, l.LookupName)));
        // The codes that the penalties search (SrchAbate) and the contract renewals search (SrchGetDocumentationDone) read.
        Assert.Equal([(1, HRCommonRes.AbateExpiredLabel), (0, HRCommonRes.AbateInForceLabel)], Call(s => s.GetAbate()).Select(l => (l.LookupCode, l.LookupName)));
        Assert.Equal([(0, HRCommonRes.DocumentationPendingLabel), (1, HRCommonRes.DocumentationDoneLabel)], Call(s => s.GetDocumentationDone()).Select(l => (l.LookupCode, l.LookupName)));
        // These names are fixed English text rather than resource strings.
        Assert.Equal([(1, "Basic"), (2, "SocialIncrease"), (3, "OtherAllowance")], Call(s => s.GetMainSalares()).Select(l => (l.LookupCode, l.LookupName)));
        var bank = Assert.Single(Call(s => s.GetBankFileType()));
        Assert.Equal((1, "Salary"), (bank.LookupCode, bank.LookupName));
    }
}
