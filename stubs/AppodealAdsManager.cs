// Stand-in for the ad network's manager: always there, it shows no ad and says so.
using UnityEngine;

public class AppodealAdsManager
{
	public static readonly AppodealAdsManager Instance = new AppodealAdsManager ();

	public void ShowRewardedVideo ()
	{
		Debug.Log ("Ads: no rewarded video shown (ad network stand-in)");
	}
}
