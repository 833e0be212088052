/*
 * List row for insurers. CentralCode is nullable here, although the edit and grid shapes require
 * it.
 */
using SharedKernel.Global.Dto;


namespace Models.HR
{
    public class InsurerListDto
    {
        public int InsurerCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string InsurerNumber { get; set; }
        public int? CentralCode { get; set; }

    }
}
