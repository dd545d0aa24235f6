/*
 * Serializable container holding every banner placement in one array.
 */
using UnityEngine;

namespace ObvoTec
{
    [System.Serializable]
    public class BannerConfiguration
    {
        public BannerPlacement[] placements;
    }
}
