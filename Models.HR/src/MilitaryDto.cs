/*
 * Carries military statuses. The edit shape holds the names, a string serial and audit data. The
 * grid and list shapes keep the code, serial and names; the list shape is also what a fetch by
 * code returns.
 */
using SharedKernel.Global.Dto;

namespace Models.HR
{
    public class MilitaryDto
    {
        public byte? MilitaryCode { get; set; }
        public string Serial { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public CreateModifyDto Audit { get; set; }
    }

    public class MilitaryGridDto
    {
        public byte MilitaryCode { get; set; }
        public string Serial { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class MilitaryListDto
    {
        public byte MilitaryCode { get; set; }
        public string Serial { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
