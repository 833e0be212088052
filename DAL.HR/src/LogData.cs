namespace DAL.HR
{
    /// <summary>
    /// Who made a change, from where and when; set on the unit of work before a commit.
    /// </summary>
    public class LogData
    {
        public string IPAddress { get; set; }
        public int ActionBy { get; set; }
        public string MenuCode { get; set; }
        public string WinUserName { get; set; }
        public bool IsAuditingDataEnabled { get; set; }

        public static LogData CreateLogData(string ipAddress, int actionBy, string menuCode, string winUserName, bool isAuditingDataEnabled)
        {
            return new LogData
            {
                IPAddress = ipAddress,
                ActionBy = actionBy,
                MenuCode = menuCode,
                WinUserName = winUserName,
                IsAuditingDataEnabled = isAuditingDataEnabled,
            };
        }
    }
}
