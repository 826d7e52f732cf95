using UnityEngine;

/// <summary>
/// Ad network ids and the store package name. The real ids go here before a release.
/// </summary>
public class Adpack : MonoBehaviour
{
    public static string Unity_ID = "YOUR_UNITY_ADS_GAME_ID";
    public static string AD_MOB_ID = "YOUR_ADMOB_BANNER_ID";
    public static string AD_MOB_INTERSTITIAL_ID = "YOUR_ADMOB_INTERSTITIAL_ID";
    public static string apploving = "YOUR_APPLOVIN_SDK_KEY";
    public static string PACKAGE_NAME = "YOUR_PACKAGE_NAME";
}
