// Stand-in for the AdController of a display-ad service that can't be had here: it keeps the
// section and type it was set up with, and loadAd only says which section it loaded.
public static class AdController {
	public const int TYPE_DISPLAY = 0;
	static string sectionId;
	static int type;

	public static void initAdWithSectionId (string section, int adType) {
		sectionId = section;
		type = adType;
	}

	public static void loadAd () {
		System.Console.WriteLine ("AdController loaded section " + sectionId + ", type " + type);
	}
}
