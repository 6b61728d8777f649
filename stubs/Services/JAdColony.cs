// Stand-in for the video-ads wrapper: prints what it is asked; shows no video.
using UnityEngine;

public class JAdColony : MonoBehaviour
{
	public void ShowAdV() { Debug.Log("JAdColony: ShowAdV"); }
}
