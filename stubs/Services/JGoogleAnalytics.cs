// Stand-in for the analytics wrapper: prints what it is sent; no network.
using UnityEngine;

public class JGoogleAnalytics : MonoBehaviour
{
	public void SendView(string view) { Debug.Log("JGoogleAnalytics: SendView " + view); }
	public void SetKey(string key, string value) { Debug.Log("JGoogleAnalytics: SetKey " + key + "=" + value); }
	public void SendEvent(string category, string action, string label) { Debug.Log("JGoogleAnalytics: SendEvent " + category + " " + action + " " + label); }
}
