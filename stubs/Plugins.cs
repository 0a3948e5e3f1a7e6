// Stand-ins for the ad-banner and billing plug-ins, which can't be had here.
using UnityEngine;

public class AdMobBanner : MonoBehaviour {
}

public class AdMobBannerInterstitial : MonoBehaviour {
}

// Billing answers unpaid; only a test's own code sets IsBoostPurchased.
public static class GameBillingManagerExample
{
	public static void init() { }

	public static void purchase(string productId) => System.Console.WriteLine("Purchase of " + productId + " was not paid.");
}

public static class GameDataExample
{
	public static bool IsBoostPurchased = false;
}
