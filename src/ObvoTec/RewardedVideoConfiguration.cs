/*
 * Serializable container holding rewarded video placements and their ad interval configurations.
 */
using UnityEngine;

namespace ObvoTec
{
    [System.Serializable]
    public class RewardedVideoConfiguration
    {
        public RewardedVideoPlacement[] placements;
        public AdIntervalConfiguration[] intervalConfigurations;
    }
}
