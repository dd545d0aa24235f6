using System.Collections;
using System.Collections.Generic;
using UnityEngine;

#if UNITY_PURCHASING || UNITY_ADS
using UnityEngine.Advertisements;
#endif

namespace ObvoTec
{
    public class StartupNetwork
    {
        private string name;
        private bool shouldStart;
        private IDictionary<string, object> data;
    }
}
