/*
 * Bank and bank file design shapes named by IBankAppService, which nothing implements yet, so they
 * carry no members.
 */
namespace Models.HR
{
    public class BankDto
    {
    }

    public class BankListDto
    {
    }

    public class BankGridDto
    {
    }

    public class BankFileDesignDto
    {
    }
}
