// Stand-in for the Unity Ads plug-in (an ad service): prints what it was asked; an ad is ready once it is initialised.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool initialized;

		public static void Initialize(string gameId, bool testMode) { initialized = true; Console.WriteLine("Unity Ads: initialized " + gameId); }
		public static bool isReady() { return initialized; }
		public static void Show() { Console.WriteLine("Unity Ads: ad shown"); }
	}
}
