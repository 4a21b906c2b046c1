// Stand-in for the game's cross-promotion advertising: nothing is shown; each call prints one line.
using System;
using UnityEngine;

public class CrossPromotion : MonoBehaviour
{
	public void showCPIcon()
	{
		Console.WriteLine( "cross promotion: icon shown" );
	}

	public void hideCPIcon()
	{
		Console.WriteLine( "cross promotion: icon hidden" );
	}

	public void showCPInterstatial()
	{
		Console.WriteLine( "cross promotion: interstitial" );
	}
}
