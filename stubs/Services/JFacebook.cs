// Stand-in for the Facebook wrapper: prints what it is asked; no network. The login keeps its state and turns
// the SignInFacebook button, as the real wrapper does on the login's answer.
using UnityEngine;

public class JFacebook : MonoBehaviour
{
	bool connected;

	public bool isAlreadyConnected() { return connected; }

	public void SignIn()
	{
		Debug.Log("JFacebook: SignIn");
		connected = true;
		if (FindObjectOfType<SignInFacebook>()) FindObjectOfType<SignInFacebook>().ChangeTextureTo(1);
	}

	public void SignOut()
	{
		Debug.Log("JFacebook: SignOut");
		connected = false;
		if (FindObjectOfType<SignInFacebook>()) FindObjectOfType<SignInFacebook>().ChangeTextureTo(0);
	}

	public void PostMsg() { Debug.Log("JFacebook: PostMsg"); }

	public void GiveRequestForMiddle(string text) { Debug.Log("JFacebook: GiveRequestForMiddle " + text); }
}
