// Stand-in for the ad SDK's interstitial utility: there is no ad to show here.
using UnityEngine;

public class AdfurikunMovieInterstitialUtility : MonoBehaviour
{
	public void playMovieInterstitial()
	{
	}
}
