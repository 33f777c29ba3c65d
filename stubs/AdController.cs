// Stand-in for the Leadbolt AdController plug-in: no ad service is reached; a loaded ad prints a line.
public static class AdController {
	public const string TYPE_DISPLAY = "display";
	static string section;

	public static void initAdWithSectionId(string sectionId, string adType) => section = sectionId;

	public static void loadAd() => System.Console.WriteLine("ad: Leadbolt ad shown, section " + section);
}
