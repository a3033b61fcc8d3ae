// Stand-in for the Airpush ads plug-in (an ad service): prints what it was asked.
using System;

public static class AirScript
{
	public static void setConfig(string appId, string apiKey, string testMode, string sdk, string enable) { Console.WriteLine("Airpush: config " + appId); }
	public static void startAirBanner360Ad() { Console.WriteLine("Airpush: 360 banner"); }
	public static void startAirBannerAdBottom() { Console.WriteLine("Airpush: bottom banner"); }
	public static void stopAirBannerAdBottom() { Console.WriteLine("Airpush: bottom banner stopped"); }
}
