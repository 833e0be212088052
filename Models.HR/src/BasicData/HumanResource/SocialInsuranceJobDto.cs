/*
 * Carries a social insurance job: a string code, English and Arabic names, an optional closed flag
 * and an optional MDT timestamp.
 */
using System;

namespace Models.HR.BasicData.HumanResource
{
    public class SocialInsuranceJobDto
    {
        public string SocialInsuranceJobCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool? Closed { get; set; }
        public DateTime? MDT { get; set; }

    }
}
