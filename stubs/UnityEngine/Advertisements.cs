// Stand-in for Unity Ads, an ad service that is not here: showing an ad writes a line naming it.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Show (string placementId)
		{
			System.Console.WriteLine ("Unity Ads: " + placementId);
		}
	}
}
