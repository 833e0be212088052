/*
 * Tax sheet shapes named by ITaxSheetAppService, which nothing implements yet, so they are
 * declared without members.
 */
namespace Models.HR
{
    public class TaxSheetDto
    {
    }

    public class TaxSheetGridDto
    {
    }

    public class TaxSheetListDto
    {
    }
}
