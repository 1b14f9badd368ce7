/// <summary>
/// The app's settings: ad keys and ids, the upload brand, and the app's package, version and name.
/// The values are placeholders to fill in before a release.
/// </summary>
public class PELSALIASettings
{
    public static string getFLURRY_API_ANDROID()
    {
        return "YOUR_FLURRY_API_KEY_ANDROID";
    }

    public static string getFLURRY_API_IOS()
    {
        return "YOUR_FLURRY_API_KEY_IOS";
    }

    public static string getUNITY_ADS_ANDROID()
    {
        return "YOUR_UNITY_ADS_GAME_ID";
    }

    public static string getUNITY_PROJECT_ID_ANDROID()
    {
        return "YOUR_UNITY_PROJECT_ID";
    }

    public static string getAD_UNIT_ID_ANDROID()
    {
        return "ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_UNIT_ID";
    }

    public static string getAD_UNIT_ID_INTERSTETIAL_ANDROID()
    {
        return "ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_UNIT_ID";
    }

    public static Brand getAPPLICATION_UPLOAD_BRAND_ANDROID()
    {
        return Brand.PELSALIA;
    }

    public static string getANDROID_PACKAGE()
    {
        return "com.examplestudio.YOUR_GAME";
    }

    public static string getBUNDLE_VERSION()
    {
        return "1.0";
    }

    public static string getNAME()
    {
        return "YOUR_GAME_NAME";
    }
}
