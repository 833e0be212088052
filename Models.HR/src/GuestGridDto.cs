/*
 * Grid row for guests, with the same fields as the list row.
 */

namespace Models.HR
{
    public class GuestGridDto
    {
        public byte GuestCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string Categ { get; set; }
    }
}
