// Stand-in for the ad service: keeps whether the banner would show (it does at launch).
public static class AdsController
{
    public static bool Shown = true;
    public static void ShowAds() => Shown = true;
    public static void HideAds() => Shown = false;
}
