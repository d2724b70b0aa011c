// Stand-in for the ad SDK's rewarded-video sample. No ad can be fetched here, so a request ends
// in the game's own failed-video path.
using UnityEngine;

public class AdfurikunSampleC : MonoBehaviour
{
	public void SetPlayMovieReward()
	{
		NewYearName.UnityAds ads = FindObjectOfType(typeof(NewYearName.UnityAds)) as NewYearName.UnityAds;
		ads.SetNetChuui();
	}
}
