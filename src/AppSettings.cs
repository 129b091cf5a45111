/*
 * Holds run options: a phone format and phone prefix filter, login credentials, a flag to save
 * only entries with a phone, three min/max interval pairs that default to 3 and 5, and URL
 * filters.
 */
namespace Obsalin;

public class AppSettings
{
    public string PhoneFormat { get; set; }
    public string FilterPhoneInitial { get; set; }
    public string Username { get; set; } = "";
    public string Password { get; set; } = "";
    public bool IsSaveOnlyHasPhone { get; set; } = false;
    public int IntervalListMin { get; set; } = 3;
    public int IntervalListMax { get; set; } = 5;
    public int IntervalNextPageMin { get; set; } = 3;
    public int IntervalNextPageMax { get; set; } = 5;
    public int IntervalDetailMin { get; set; } = 3;
    public int IntervalDetailMax { get; set; } = 5;
    public string FilterUrls { get; set; }

    public AppSettings()
    {
        // Both phone strings come from SERT applied to fixed literals, and object initializers or
        // setters can still replace them afterwards.
        PhoneFormat = "+7(QUJPLRRL4-ZRCSUGQ9IVJQNST4AJ3S4SAPVWCDVYAH-MORUUXG3BMJZM)".SERT();
        FilterPhoneInitial = "9(GUQZAC8SK-0Z4BIMSPZ3WCELXVZ2X5TBIKEG64UHC)".SERT();
    }
}
