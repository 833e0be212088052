/*
 * Bank account type shapes named by IBankAccountTypeAppService, which nothing implements yet, so
 * they carry no members.
 */
namespace Models.HR
{
    public class BankAccountTypeDto
    {
    }

    public class BankAccountTypeListDto
    {
    }

    public class BankAccountTypeGridDto
    {
    }
}
