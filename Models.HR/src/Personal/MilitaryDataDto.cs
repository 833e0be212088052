/*
 * Carries employees' military data: the edit and save shapes hold the record's columns and audit
 * data, the grid shape a labelled row with formatted dates, and the search shape the employee
 * filter on top of the quick search.
 */
using SharedKernel.Global.Dto;
using System;

namespace Models.HR.Personal
{
    public class MilitaryDataDto
    {
        public int MilitaryDataCode { get; set; }
        public int EmployeeCode { get; set; }
        public byte MilitaryCode { get; set; }
        public int CityCode { get; set; }
        public DateTime MilitaryDate { get; set; }
        public DateTime MilitaryExpireDate { get; set; }
        public string District { get; set; }
        public string CertificationNumber { get; set; }
        public string? IssueDateHijri { get; set; }
        public string? ExpireDateHijri { get; set; }
        public string? MilitaryDateHijri { get; set; }
        public string? MilitaryExpireDateHijri { get; set; }
        public string? MilitaryInformation { get; set; }
        public string? MilitaryNotes { get; set; }
        public DateTime? StandbyExpireDate { get; set; }
        public string? StandbyExpireDateHijri { get; set; }
        public CreateModifyDto Audit { get; set; }
    }

    public class MilitaryDataSaveDto : MilitaryDataDto
    {
    }

    public class MilitaryDataGridDto
    {
        public int MilitaryDataCode { get; set; }
        public string EmployeeName { get; set; }
        public string MilitaryName { get; set; }
        public string CityName { get; set; }
        public string CertificationNumber { get; set; }
        public string MilitaryDate { get; set; }
        public string MilitaryExpireDate { get; set; }
    }

    public class MilitaryDataSearchDto : QuickSearchDto
    {
        public int? SrchEmployeeCode { get; set; }
    }
}
