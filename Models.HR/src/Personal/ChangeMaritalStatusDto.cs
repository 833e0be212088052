/*
 * Carries marital status changes: the edit and save shapes hold the change's columns and audit
 * data, the grid shape a labelled row, and the search shape the employee filter on top of the
 * quick search.
 */
using SharedKernel.Global.Dto;
using System;

namespace Models.HR.Personal
{
    public class ChangeMaritalStatusDto
    {
        public int ChangeMaritalStatusCode { get; set; }
        public int EmployeeCode { get; set; }
        public byte OldStatus { get; set; }
        public byte NewStatus { get; set; }
        public DateTime EffectDate { get; set; }
        public bool Closed { get; set; }
        public int Serial { get; set; }
        public CreateModifyDto Audit { get; set; }
    }

    public class ChangeMaritalStatusSaveDto : ChangeMaritalStatusDto
    {
    }

    public class ChangeMaritalStatusGridDto
    {
        public int ChangeMaritalStatusCode { get; set; }
        public int Serial { get; set; }
        public string EmployeeName { get; set; }
        public string OldStatusName { get; set; }
        public string NewStatusName { get; set; }
        public DateTime EffectDate { get; set; }
        public bool Closed { get; set; }
    }

    public class ChangeMaritalStatusSearchDto : QuickSearchDto
    {
        public int? SrchEmployeeCode { get; set; }
    }
}
