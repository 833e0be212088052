/*
 * Edit shape for a health ID type: a nullable code, both names, a non-nullable closed flag, and
 * audit data.
 */
using SharedKernel.Global.Dto;


namespace Models.HR
{
    public class HealthIDTypeDto
    {
        public int? HealthIDTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool Closed { get; set; }
        public CreateModifyDto Audit { get; set; }

    }
}
