/*
 * List row for document types. It has the same fields as the edit shape, minus audit data, and its
 * code is required.
 */
using System;

namespace Models.HR
{
   public class DocumentsTypesListDto
    {
        public int DocumentTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public int? CentralCode { get; set; }
        public string Serial { get; set; }
        public DateTime? MDT { get; set; }

    }
}
