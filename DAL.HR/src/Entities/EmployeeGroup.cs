/*
 * Describes a named employee group in English and Arabic with a default flag and inline audit
 * fields whose modification values stay null until set.
 */
using SharedKernel.Global.Entities;
using System;

namespace DAL.HR.Entities
{
    public class EmployeeGroup
    {
        public int EmployeeGroupCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool IsDefault { get; set; }
        public int CreatedBy { get; set; }
        public DateTime CreationDate { get; set; }
        public int? ModifiedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
    }
}
