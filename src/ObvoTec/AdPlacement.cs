/*
 * Abstract serializable base that gives derived ad placements a name, ad unit id and interval id.
 */
using UnityEngine;

namespace ObvoTec
{
    [System.Serializable]
	public abstract class AdPlacement
	{
		public string name;
		public string adUnitId;
		public string intervalId;
	}
}
