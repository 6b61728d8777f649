// Stand-in for the rewarded-ads wrapper: prints what it is asked; shows no ad.
using UnityEngine;

public class JUnityAds : MonoBehaviour
{
	public void GiveRewards() { Debug.Log("JUnityAds: GiveRewards"); }
}
