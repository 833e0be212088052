/*
 * Minimal pick-list row for day rates: a required byte code and one display name.
 */

namespace Models.HR
{
   public class DayRateListDto
    {

        public byte DayRateCode { get; set; }
        public string DayRateName { get; set; }

    }
}
