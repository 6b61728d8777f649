using UnityEngine;

public class SwordUpgradeController : MonoBehaviour {

	public int swrodNo;



	// Use this for initialization
	void Start () {
	

		CheckSwordPurchase ();


	}


	/// <summary>
	/// Hides the item only when "IsSwordLock"+swrodNo is exactly "false". An unset or any other
	/// value keeps it visible.
	/// </summary>
	public void CheckSwordPurchase(){

		if(PlayerPrefs.GetString("IsSwordLock"+swrodNo)=="false"){

			gameObject.SetActive (false);

		}
	}


	// Update is called once per frame
	void Update () {
		
	}
}
