// Stand-in for the game's AdMob script, an ad service that is not here: each call writes a line
// naming the ad, and a rewarded video ends at once. Its instance is there without any scene.
public class AdmobScript
{
	public static AdmobScript instance = new AdmobScript ();

	public void HideBannerView ()
	{
		System.Console.WriteLine ("AdMob: banner hidden");
	}

	public void ShowVideo ()
	{
		System.Console.WriteLine ("AdMob: rewarded video");
		AdsController.RewardedVideoEnded ();
	}
}
