namespace Models.HR.Personal
{
    /// <summary>
    /// An employee's social insurance figures as the employee service calculates them, with the
    /// insurer, insurance date and subscriber number carried over from the caller.
    /// </summary>
    public class SocialInsuranceDto
    {
        public double? MaxBasic { get; set; }
        public double? BasicEmployeeShare { get; set; }
        public double? BasicCompanyShare { get; set; }
        public double? InsuranceBasicSalary { get; set; }
        public double? Health { get; set; }
        public int? InsurerCode { get; set; }
        public DateTime? InsuranceDate { get; set; }
        public string? SubscriberNumber { get; set; }
    }
}
