/*
 * Store panel that passes gem-pack purchases to a JInApp found in the scene and credits gems when
 * ItemPurchaseSuccessfully is called back with the pack number. Gems are added to the "Gems"
 * PlayerPrefs key and confirmed through a toast spawned from toastPanelPref. ExitPanel plays exit
 * animations on the children and then removes the panel.
 */
using UnityEngine;

public class StorePanel : MonoBehaviour {


	GameObject toastPanel;
	public GameObject toastPanelPref;

	// Use this for initialization
	void Start () {
		
	}

	void ExitPanel(){
		
		// The panel will not close while a message panel or a toast is on screen.
		if (FindObjectOfType<AmazingPanel> () || FindObjectOfType<ToostPanel> ()) {
			return;
		}

		JUIAnimation[] panelAnim = transform.GetComponentsInChildren<JUIAnimation> ();

		Debug.Log (panelAnim.Length);

		foreach (JUIAnimation anim in panelAnim) {	
			anim.StartAnimationWithParam (JUIAnimation.AnimationType.ExitNavBar);
		}


		// The one-second delay lets the exit animations play before the panel is removed.
		Destroy (this.gameObject, 1f);
	}


	/// <summary>
	/// Pack numbers 1 to 4 add 200, 500, 1500 and 4000 gems. Any other number changes nothing and
	/// shows no toast.
	/// </summary>
	public void ItemPurchaseSuccessfully(int itemNo){

		switch (itemNo) {

		case 1:
			PlayerPrefs.SetInt ("Gems", PlayerPrefs.GetInt ("Gems") + 200);
			ToastMsg ("You Was Successfully Purchases \n200 Gems");
			break;
		
		case 2:
			PlayerPrefs.SetInt ("Gems", PlayerPrefs.GetInt ("Gems") + 500);
			ToastMsg ("You Was Successfully Purchases \n500 Gems");

			break;

		case 3:
			PlayerPrefs.SetInt ("Gems", PlayerPrefs.GetInt ("Gems") + 1500);
			ToastMsg ("You Was Successfully Purchases \n1500 Gems");

			break;

		case 4:
			PlayerPrefs.SetInt ("Gems", PlayerPrefs.GetInt ("Gems") + 4000);
			ToastMsg ("You Was Successfully Purchases \n4000 Gems");

			break;
		}
	}


    /// <summary>
    /// Each PurchaseItem method does nothing when the scene has no JInApp.
    /// </summary>
    void PurchaseItem1()
    {
        if (FindObjectOfType<JInApp>())
        {
            FindObjectOfType<JInApp>().PurchaseGemPack(1);
        }
    }

    void PurchaseItem2()
    {
        if (FindObjectOfType<JInApp>())
        {
            FindObjectOfType<JInApp>().PurchaseGemPack(2);
        }
    }


    void PurchaseItem3()
    {
        if (FindObjectOfType<JInApp>())
        {
            FindObjectOfType<JInApp>().PurchaseGemPack(3);
        }
    }

    void PurchaseItem4()
    {
        if (FindObjectOfType<JInApp>())
        {
            FindObjectOfType<JInApp>().PurchaseGemPack(4);
        }
    }

    void ToastMsg(string s) {

		// Only one toast is shown at a time. While toastPanel still exists, a new message is
		// dropped, not queued.
		if (!toastPanel) {

			
			toastPanel = Instantiate (toastPanelPref);

			JUIAnimation[] panelAnim = toastPanel.GetComponentsInChildren<JUIAnimation> ();

			foreach (JUIAnimation anim in panelAnim) {	
				anim.StartAnimationWithParam (JUIAnimation.AnimationType.EnterNavBar);
			}


			toastPanel.GetComponent<ToostPanel> ().SetMessage(s);
		}


	}

	/// <summary>
	/// Does nothing when the scene has no JAdColony.
	/// </summary>
	void WatchVideo(){

		if (FindObjectOfType<JAdColony> ()) {
			FindObjectOfType<JAdColony> ().ShowAdV ();
		}

	}


	// Update is called once per frame
	void Update () {
		
	}
}
