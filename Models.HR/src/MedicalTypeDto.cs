/*
 * Carries medical types: the edit shape holds the code, both names and audit data; the grid and
 * list shapes keep the code and names.
 */
using SharedKernel.Global.Dto;

namespace Models.HR
{
    public class MedicalTypeDto
    {
        public int? MedicalTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public CreateModifyDto Audit { get; set; }
    }

    public class MedicalTypeGridDto
    {
        public int MedicalTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class MedicalTypeListDto
    {
        public int MedicalTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
