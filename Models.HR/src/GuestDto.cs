/*
 * Edit shape for a guest: a nullable byte code, both names, a category string, and audit data.
 */
using SharedKernel.Global.Dto;

namespace Models.HR
{
   public class GuestDto
    {
        public byte? GuestCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string Categ { get; set; }
        public CreateModifyDto Audit { get; set; }
    }
}
