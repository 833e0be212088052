/*
 * Edit shape for a document type: a nullable code, both names, an optional central code, a string
 * serial, an optional MDT timestamp, and audit data.
 */
using System;
using SharedKernel.Global.Dto;


namespace Models.HR
{
    public class DocumentsTypesDto
    {
        public int? DocumentTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public int? CentralCode { get; set; }
        public string Serial { get; set; }
        public DateTime? MDT { get; set; }
        public CreateModifyDto Audit { get; set; }
    }
}
