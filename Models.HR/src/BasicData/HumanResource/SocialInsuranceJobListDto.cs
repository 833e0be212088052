/*
 * List item for a social insurance job, matching the grid form field for field: code, names,
 * optional Closed and MDT.
 */
using System;

namespace Models.HR.BasicData.HumanResource
{
    public class SocialInsuranceJobListDto
    {
        public string SocialInsuranceJobCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool? Closed { get; set; }
        public DateTime? MDT { get; set; }
      
    }
}
