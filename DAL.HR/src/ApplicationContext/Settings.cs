using SharedKernel.Global;

namespace DAL.HR.ApplicationContext
{
    /// <summary>
    /// Connection strings and settings that the data access reads; the program sets them at start.
    /// </summary>
    public static class ConnectionManager
    {
        public static string BranchConnectionString { get; set; }
        public static string PayrollConnectionString { get; set; }
        public static bool SyncWithPayroll { get; set; }
        public static string CountryCode { get; set; } = "EG";
    }

    /// <summary>
    /// Application settings that the services read; the program sets them at start.
    /// </summary>
    public static class AppConfiguration
    {
        /// <summary>
        /// A Languages value: Languages.Arabic or Languages.English.
        /// </summary>
        public static int CurrentLanguage { get; set; }
        public static bool IsArabic => CurrentLanguage == Languages.Arabic;
        public static string CountryCode { get; set; } = "EG";
    }
}
