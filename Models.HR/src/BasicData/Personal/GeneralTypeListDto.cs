/*
 * Holds a general type's byte code and its two names.
 */
namespace Models.HR.BasicData.Personal
{
    public class GeneralTypeListDto
    {
        public byte GeneralTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
