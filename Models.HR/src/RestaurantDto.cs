/*
 * Restaurant shapes named by IRestaurantAppService, which nothing implements yet, so they are
 * declared without members.
 */
namespace Models.HR
{
    public class RestaurantDto
    {
    }

    public class RestaurantListDto
    {
    }
}
