/*
 * Contract renewals. The save shape mirrors the stored renewal (old and new contract codes and
 * dates with their Hijri texts) plus audit data. The grid shape holds display texts: employee,
 * position and contract names and formatted dates. The search shape adds the requesting user, an
 * employee, old and new contract codes and a documentation-done filter (0 pending, else done).
 */
using SharedKernel.Global.Dto;
using System;

namespace Models.HR
{
    public class ContractsRenewalSaveDto
    {
        public int ContractsRenewalCode { get; set; }
        public int Serial { get; set; }
        public int EmployeeCode { get; set; }
        public byte ContractCodeOld { get; set; }
        public DateTime ContractDateOld { get; set; }
        public string ContractDateOldHijri { get; set; }
        public DateTime ContractExpireDateOld { get; set; }
        public string ContractExpireDateOldHijri { get; set; }
        public byte ContractCodeNew { get; set; }
        public DateTime ContractDateNew { get; set; }
        public string ContractDateNewHijri { get; set; }
        public DateTime ContractExpireDateNew { get; set; }
        public string ContractExpireDateNewHijri { get; set; }
        public DateTime? RenewalDate { get; set; }
        public bool? DocumentationDone { get; set; }
        public CreateModifyDto Audit { get; set; }
    }

    public class ContractsRenewalGridDto
    {
        public int ContractsRenewalCode { get; set; }
        public int Serial { get; set; }
        public string EmployeeCode { get; set; }
        public string PositionCode { get; set; }
        public string HiringDate { get; set; }
        public bool? DocumentationDone { get; set; }
        public string RenewalDate { get; set; }
        public string ContractCodeOld { get; set; }
        public string ContractDateOld { get; set; }
        public string ContractExpireDateOld { get; set; }
        public string ContractCodeNew { get; set; }
        public string ContractDateNew { get; set; }
        public string ContractExpireDateNew { get; set; }
    }

    public class ContractsRenewalSearchDto : QuickSearchDto
    {
        public int? SrchUserId { get; set; }
        public int? ShrEmployeeCode { get; set; }
        public int? SrcContractOldCode { get; set; }
        public int? SrcContractNewCode { get; set; }
        public int? SrchGetDocumentationDone { get; set; }
    }
}
