// Stand-in for the game's advertising service: no ad is shown; each call prints one line.
using System;
using UnityEngine;

public class AdsInappManager : MonoBehaviour
{
	public void showInterstitialAd()
	{
		Console.WriteLine( "ads: interstitial" );
	}

	public void showMoreApps()
	{
		Console.WriteLine( "ads: more apps" );
	}

	public void ShowPrivacyPolicy()
	{
		Console.WriteLine( "ads: privacy policy" );
	}
}
