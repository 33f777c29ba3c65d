// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad service is reached; a shown ad prints a
// line.
namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static bool IsReady() => true;

		public static void Show() => System.Console.WriteLine("ad: Unity video ad shown");
	}
}
