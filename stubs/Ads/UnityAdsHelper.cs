// Stand-in for the game's Unity Ads helper, an ad service that is not here: it hands its ads to
// the Advertisement stand-in, and a rewarded video ends at once. Its instance is there without any
// scene.
using UnityEngine.Advertisements;

public class UnityAdsHelper
{
	public static UnityAdsHelper instance = new UnityAdsHelper ();

	public void ShowAd ()
	{
		Advertisement.Show ("video");
	}

	public void ShowRewardedAd ()
	{
		Advertisement.Show ("rewardedVideo");
		AdsController.RewardedVideoEnded ();
	}
}
