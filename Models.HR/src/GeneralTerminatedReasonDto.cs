/*
 * Edit shape for a general termination reason: a nullable code, both names, a string serial, an
 * optional closed flag, and audit data.
 */
using FluentValidation;
using SharedKernel.Global.Dto;
using Models.HR.Resource;


namespace Models.HR
{
    public class GeneralTerminatedReasonDto
    {
        public int? GeneralTerminatedCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string Serial { get; set; }
        public bool? Closed { get; set; }
        public CreateModifyDto Audit { get; set; }
    }
}
