/*
 * Carries a group bus direction's code with its Name and Arabic_Name, nothing more.
 */
namespace Models.HR.BasicData
{
    public class GroupBusDirectionListDto
    {
        public int GroupBusDirectionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
