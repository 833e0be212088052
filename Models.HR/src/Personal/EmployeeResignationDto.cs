/*
 * Carries employee resignations. A resignation is a reason row of the employee plus the
 * resignation fields kept on the employee (date, rehire flag, comment); the save shape holds both.
 * The grid shape is one labelled row per reason row, and the search shape names the searching user.
 */
using SharedKernel.Global.Dto;
using System;

namespace Models.HR.Personal
{
    public class EmployeeResignationReasonDto
    {
        public int EmployeeResignationReasonCode { get; set; }
        public int EmployeeCode { get; set; }
        public byte ResignationCode { get; set; }
        public DateTime? ResignationDate { get; set; }
        public string ResignationDateHijri { get; set; }
        public bool? Hirable { get; set; }
        public string ResignationComment { get; set; }
        public CreateModifyDto Audit { get; set; }
    }

    public class EmployeeResignationSaveDto : EmployeeResignationReasonDto
    {
    }

    public class EmployeeResignationGridDto
    {
        public int EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string ResignationName { get; set; }
        public string ResignationDate { get; set; }
        public string ResignationComment { get; set; }
    }

    public class EmployeeResignationSearcDto : QuickSearchDto
    {
        public int SrchUserId { get; set; }
        public int? SrchEmployeeCode { get; set; }
    }
}
