// Stand-in for the ad service: it shows no ad, and prints each request instead.
using System;

public static class ShowAdsInSequance
{
	public static void showNextAd(int kind)
	{
		Console.WriteLine("ad requested: " + kind);
	}
}
