/*
 * Grid row for a social insurance job, with the same string code, both names, nullable Closed and
 * MDT fields.
 */
using System;

namespace Models.HR.BasicData.HumanResource
{
    public class SocialInsuranceJobGridDto
    {
       
        public string SocialInsuranceJobCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool? Closed { get; set; }
        public DateTime? MDT { get; set; }
    }
}
