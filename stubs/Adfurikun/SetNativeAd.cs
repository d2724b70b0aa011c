// Stand-in for the ad SDK's native-ad component, which the game only holds.
using UnityEngine;

public class SetNativeAd : MonoBehaviour
{
}
