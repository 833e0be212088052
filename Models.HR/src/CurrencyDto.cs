/*
 * Currencies under a byte code. The edit shape holds both names, a string serial, a closed flag
 * and audit data; the grid shape drops the audit data, and the list shape keeps the code and the
 * "serial - name" labels.
 */
using SharedKernel.Global.Dto;

namespace Models.HR
{
    public class CurrencyDto
    {
        public byte? CurrencyCode { get; set; }
        public string Serial { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool? Closed { get; set; }
        public CreateModifyDto Audit { get; set; }
    }

    public class CurrencyGridDto
    {
        public byte CurrencyCode { get; set; }
        public string Serial { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool? Closed { get; set; }
    }

    public class CurrencyListDto
    {
        public byte CurrencyCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
