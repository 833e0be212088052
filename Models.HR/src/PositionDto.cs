/*
 * Carries positions: the shared lookup returns the code and both names, and an employee's position
 * is shown in the same list shape.
 */
namespace Models.HR
{
    public class PositionDto
    {
        public string PositionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class PositionListDto
    {
        public string PositionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
