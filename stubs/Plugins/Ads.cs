// Stand-ins for the AdMob, ChartBoost and AppLovin Android ad plug-ins: no ad is fetched or shown
// and nothing goes to a network; each call prints one line saying what it did.
using System;

public enum AdMobAndroidAd
{
	MediumRectangle,
}

public enum AdMobAdPlacement
{
	Bottom_Center,
}

public static class AdMobAndroid
{
	static bool interstitialReady;

	public static void init(string publisherId)
	{
		Console.WriteLine("AdMob: started");
	}

	public static void requestInterstital(string adUnitId)
	{
		interstitialReady = true;
		Console.WriteLine("AdMob: interstitial requested");
	}

	/// <summary>
	/// True once an interstitial was requested and not yet shown.
	/// </summary>
	public static bool isInterstitalReady()
	{
		return interstitialReady;
	}

	public static void displayInterstital()
	{
		interstitialReady = false;
		Console.WriteLine("AdMob: interstitial shown");
	}

	public static void createBanner(AdMobAndroidAd type, AdMobAdPlacement placement)
	{
		Console.WriteLine("AdMob: banner " + type + " created at " + placement);
	}

	public static void hideBanner(bool shouldHide)
	{
		Console.WriteLine(shouldHide ? "AdMob: banner hidden" : "AdMob: banner shown");
	}
}

public static class ChartBoostAndroid
{
	public static void cacheInterstitial(string location)
	{
		Console.WriteLine("ChartBoost: interstitial cached");
	}
}

public static class AppLovin
{
	public static void InitializeSdk()
	{
		Console.WriteLine("AppLovin: started");
	}

	public static void ShowInterstitial()
	{
		Console.WriteLine("AppLovin: interstitial shown");
	}
}
