/*
 * Gender values backed by int, numbered Unknown 0, Male 1 and Female 2 in declaration order.
 */
namespace GoogleMobileAds.Api
{
    public enum Gender : int
    {
        Unknown,
        Male,
        Female
    }
}
