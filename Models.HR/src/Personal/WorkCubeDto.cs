/*
 * Carries Lapor office receipts (work cubes): the edit and save shapes hold the receipt's columns
 * and audit data, the grid shape a labelled row with formatted dates, and the search shape the
 * employee filter on top of the quick search.
 */
using SharedKernel.Global.Dto;
using System;

namespace Models.HR.Personal
{
    public class WorkCubeDto
    {
        public int WorkCubeCode { get; set; }
        public int EmployeeCode { get; set; }
        public DateTime CubeIssueDate { get; set; }
        public string CubeIssuePlace { get; set; }
        public DateTime? CubeSavedDate { get; set; }
        public string CubeIssueNumber { get; set; }
        public string? CubeIssueDateHijri { get; set; }
        public string? CubeSavedDateHijri { get; set; }
        public CreateModifyDto Audit { get; set; }
    }

    public class WorkCubeSaveDto : WorkCubeDto
    {
    }

    public class WorkCubeGridDto
    {
        public int WorkCubeCode { get; set; }
        public string EmployeeName { get; set; }
        public string CubeIssueNumber { get; set; }
        public string CubeIssuePlace { get; set; }
        public string CubeIssueDate { get; set; }
        public string CubeSavedDate { get; set; }
    }

    public class WorkCubeSearchDto : QuickSearchDto
    {
        public int? SrchEmployeeCode { get; set; }
    }
}
