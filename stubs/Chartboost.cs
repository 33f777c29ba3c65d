// Stand-in for the Chartboost SDK: no ad service is reached; an interstitial shows, as a printed
// line, only once it was cached for its location.
using System;
using System.Collections.Generic;

namespace ChartboostSDK {
	public class CBLocation {
		public static readonly CBLocation Default = new CBLocation();
	}

	public static class Chartboost {
		static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

		public static void cacheInterstitial(CBLocation location) => cached.Add(location);

		public static void showInterstitial(CBLocation location) {
			if (cached.Contains(location)) Console.WriteLine("ad: Chartboost interstitial shown");
		}
	}
}
