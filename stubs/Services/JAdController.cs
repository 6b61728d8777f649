// Stand-in for the ad and push-notification wrapper: prints what it is asked; shows no ad.
using UnityEngine;

public class JAdController : MonoBehaviour
{
	public void ShowAd(string place) { Debug.Log("JAdController: ShowAd " + place); }
	public void ShowBanner() { Debug.Log("JAdController: ShowBanner"); }
	public void HideBanner() { Debug.Log("JAdController: HideBanner"); }
	public void AddPushWoosh() { Debug.Log("JAdController: AddPushWoosh"); }
	void ShowCBannerAds() { Debug.Log("JAdController: ShowCBannerAds"); }
}
