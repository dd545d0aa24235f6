using System.Diagnostics;
using UnityEngine;

namespace JalveLix
{
	/// <summary>
	/// Every method is Conditional, so calls and their argument evaluation are removed unless
	/// SELNODEX_LOGS is defined where they are called.
	/// </summary>
	public static class MagLogger
	{
		[Conditional("SELNODEX_LOGS")]
		public static void Log(string msg, Object context)
		{
			// context must be non-null. Only its type name is printed; it is not passed to Unity
			// as the log context.
			UnityEngine.Debug.Log(string.Format("SelnoDex [{0}] - {1}", context.GetType().Name, msg));

		}
		[Conditional("SELNODEX_LOGS")]
		public static void LogWarning(string msg, Object context)
		{
			UnityEngine.Debug.LogWarning(string.Format("SelnoDex [{0}] - {1}", context.GetType().Name, msg));

		}
		[Conditional("SELNODEX_LOGS")]
		public static void LogError(string msg, Object context)
		{
			UnityEngine.Debug.LogError(string.Format("SelnoDex [{0}] - {1}", context.GetType().Name, msg));

		}
		[Conditional("SELNODEX_LOGS")]
		public static void LogAssertion(string msg, Object context)
		{
		}
		[Conditional("SELNODEX_LOGS")]
		public static void LogEvent(string msg, Object context)
		{
			// The rich-text color tag tints event lines in the Unity console.
			UnityEngine.Debug.Log(string.Format("<color='#AAAAFF'>SelnoDex Event: [{0}] - {1}</color>", context.GetType().Name, msg));
		}
	}
}
