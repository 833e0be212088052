// Stand-in for the maker's framework: HR helpers that read the database (Dapper) and keep employee images on disk.
using System.Data.SqlClient;
using Dapper;
using DAL.HR.ApplicationContext;

namespace SharedKernel.Global.Helper;

public class HRStatus
{
    public int HRStatusCode { get; set; }
}

public class HRCommonFunctions
{
    private static string ImagesFolder => Path.Combine(AppContext.BaseDirectory, "Images");

    /// <summary>yyyy-MM-dd, followed by " - " and the Hijri text when there is one.</summary>
    public static string FormatDate(DateTime? gregorian, string hijri)
    {
        if (gregorian == null)
        {
            return hijri ?? string.Empty;
        }
        var text = gregorian.Value.ToString("yyyy-MM-dd");
        return string.IsNullOrEmpty(hijri) ? text : $"{text} - {hijri}";
    }

    /// <summary>Path (relative to the app) of the employee's image, named by guide or else by code; a default by sex when none is saved.</summary>
    public static void GetImagePathUser(string employeeCode, string employeeGuide, bool? sex, out string root)
    {
        var name = (string.IsNullOrEmpty(employeeGuide) ? employeeCode : employeeGuide) + ".jpg";
        root = File.Exists(Path.Combine(ImagesFolder, name))
            ? $"Images/{name}"
            : sex == true ? "Images/female.png" : "Images/male.png";
    }

    /// <summary>Saves Base64 image data (a data URL prefix is allowed) as Images/{fileName}.jpg.</summary>
    public void SaveUserImage(string imageData, string fileName)
    {
        var comma = imageData.IndexOf(',');
        var bytes = Convert.FromBase64String(comma >= 0 ? imageData[(comma + 1)..] : imageData);
        Directory.CreateDirectory(ImagesFolder);
        File.WriteAllBytes(Path.Combine(ImagesFolder, Path.GetFileName(fileName) + ".jpg"), bytes);
    }

    public static List<HRStatus> GetHRStatus(int active)
    {
        using var connection = new SqlConnection(ConnectionManager.BranchConnectionString);
        return connection.Query<HRStatus>("SELECT HRStatusCode FROM HRStatus WHERE HRActive = @HRActive", new { HRActive = active }).ToList();
    }

    /// <summary>
    /// Active employees the security user may see: those linked in SecurityUserEmployee plus the user's own employee.
    /// There is no second-sponsor data in this part, so isGetSecondSponser changes nothing.
    /// </summary>
    public static List<int> GetActiveEmployeeByUserPrivilege(int userId, bool isGetSecondSponser)
    {
        var active = ConnectionManager.CountryCode == "EG"
            ? " AND e.Active = 1 AND (e.ResignationDate IS NULL OR e.ResignationDate >= CURRENT_TIMESTAMP)"
            : " AND e.HRStatusCode IN (SELECT HRStatusCode FROM HRStatus WHERE HRActive = 1)";
        var sql = "SELECT e.EmployeeCode FROM Employees e WHERE (e.EmployeeCode IN (SELECT EmployeeCode FROM SecurityUserEmployee WHERE SecurityUserCode = @UserId)"
            + " OR e.EmployeeCode IN (SELECT EmployeeCode FROM SecurityUser WHERE SecurityUserCode = @UserId))" + active;
        using var connection = new SqlConnection(ConnectionManager.BranchConnectionString);
        return connection.Query<int>(sql, new { UserId = userId }).ToList();
    }
}
