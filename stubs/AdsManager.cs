// Stand-in for the ad and analytics services, which cannot be had here: it shows no ad and sends
// no event, and prints one line a call saying what was asked.
using System;

public class AdsManager
{
	public static readonly AdsManager Instance = new AdsManager ();

	public void Show_AdmobInterstitial () => Console.WriteLine ("Ad asked for: AdMob interstitial");
	public void Show_Applovin_Interstitial () => Console.WriteLine ("Ad asked for: AppLovin interstitial");
	public void Show_Unity_Skippable () => Console.WriteLine ("Ad asked for: Unity skippable");
	public void Update_Firebase_Analytics (string eventName) => Console.WriteLine ("Analytics event asked for: " + eventName);
}
