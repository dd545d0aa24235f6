/*
 * Serializable container holding interstitial placements alongside an array of ad interval
 * configurations.
 */
using UnityEngine;

namespace ObvoTec
{
    [System.Serializable]
	public class InterstitialsConfiguration
	{
		public InterstitialPlacement[] placements;
		public AdIntervalConfiguration[] intervals;
    }
}
