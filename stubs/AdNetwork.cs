// Stand-in for the game's ad networks (AdMob banner, Chartboost and Unity Ads videos) and its store
// links: the show and stop calls show no ad, and the store addresses, not in the code, are
// placeholders.
public static class AdNetwork
{
    public static void showAdMob() { }
    public static void stopAdMob() { }
    public static void ShowChartBoost() { }
    public static void ShowUnityVideoAdd() { }
    public static void ShowUnityRewardedVideoAdd() { }
    public static string rateUsLink() { return "https://example.com/rate-us"; }
    public static string moreAppsLink() { return "https://example.com/more-apps"; }
}
