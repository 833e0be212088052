/*
 * List row for guests: a required byte code, both names and the category.
 */

namespace Models.HR
{
   public class GuestListDto
    {
        public byte GuestCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string Categ { get; set; }
    }
}
