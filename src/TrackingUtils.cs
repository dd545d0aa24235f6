/*
 * Logs a revenue amount in USD, then passes that same amount to the Adjust and AdWords helpers,
 * unless the app was installed from Amazon or runs as WebGL.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class TrackingUtils
{
	public static void TrackRevenue(double amountUSD)
	{
        Debug.Log("adjust TRACKING REVENUE, usd = " + amountUSD);

        if (AppUtils.IsInstalledFromAmazon())
		{
			// Amazon user are not qualified users for Adjust free installs
			return;
		}
		// On WebGL the amount is still logged, but neither tracker receives it.
		if (AppUtils.Platform == RuntimePlatform.WebGLPlayer)
		{
			return;
		}
		TrackRevenueAdjust(amountUSD);
        TrackRevenueAdWords(amountUSD);
    }



	static void TrackRevenueAdjust(double amountUSD)
	{
	}


	static void TrackRevenueAdWords(double amountUSD)
	{
	}


	static AndroidJavaClass GetTrackingUtils()
	{
		return new AndroidJavaClass ("se.meldenix.wordbrain.util.TrackingUtils");
	}
}
