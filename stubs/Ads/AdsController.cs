// Stand-in for the game's ad controller (banner, interstitial, Chartboost), an ad service that is
// not here: each call writes a line naming the ad. Its instance is there without any scene.
public class AdsController
{
	public static AdsController instance = new AdsController ();

	public void ShowBannerTR ()
	{
		System.Console.WriteLine ("Ad: banner");
	}

	public void ShowIntertestial ()
	{
		System.Console.WriteLine ("Ad: interstitial");
	}

	public void ShowChartBoost ()
	{
		System.Console.WriteLine ("Ad: Chartboost");
	}

	// A rewarded video plays to its end at once and hands its reward to the bus selection screen
	// when one is open.
	internal static void RewardedVideoEnded ()
	{
		if (BusSelectionScriptNew.instance) {
			BusSelectionScriptNew.instance.GiveReward ();
			BusSelectionScriptNew.instance.rewardsuccess.SetActive (true);
		}
	}
}
