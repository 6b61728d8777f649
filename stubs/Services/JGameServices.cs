// Stand-in for the Play Games wrapper: prints what it is asked; no network. The sign-in keeps its state and
// turns the SignInGoogle button, as the real wrapper does on the sign-in's answer.
using UnityEngine;

public class JGameServices : MonoBehaviour
{
	bool connected;

	public bool isAlreadyConnected() { return connected; }

	public void SignIn()
	{
		Debug.Log("JGameServices: SignIn");
		connected = true;
		if (FindObjectOfType<SignInGoogle>()) FindObjectOfType<SignInGoogle>().ChangeTextureTo(1);
	}

	public void SignOut()
	{
		Debug.Log("JGameServices: SignOut");
		connected = false;
		if (FindObjectOfType<SignInGoogle>()) FindObjectOfType<SignInGoogle>().ChangeTextureTo(0);
	}

	public void showLeaderBoard() { Debug.Log("JGameServices: showLeaderBoard"); }
	public void showAchievementsUI() { Debug.Log("JGameServices: showAchievementsUI"); }
	public void submitScore() { Debug.Log("JGameServices: submitScore"); }
	public void UnLockAch() { Debug.Log("JGameServices: UnLockAch"); }
}
