/*
 * Grid row for document types, matching the list shape: a required code plus names, central code,
 * serial and MDT.
 */
using System;

namespace Models.HR
{
    public class DocumentsTypesGridDto
    {
        public int DocumentTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public int? CentralCode { get; set; }
        public string Serial { get; set; }
        public DateTime? MDT { get; set; }
       
    }
}
