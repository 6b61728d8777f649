/*
 * Shows and sells player strength upgrades. The saved "PlayerStrength" runs from 0 to 4, and
 * prices holds the gem cost of each step up. UpdateComboDetail draws the bar and price, or "Maxed"
 * at 4. UpdateStrength buys a step when no toast, AmazingPanel or StorePanel is open and the gems
 * cover it. It then deducts gems, raises the level, refreshes the currency display and this
 * display, and shows an AmazingPanel.
 */
using UnityEngine;
using UnityEngine.UI;

public class StrengthTimeUpgrader : MonoBehaviour {

	/// <summary>
	/// prices is indexed by the current level 0 to 3, so an inspector override needs at least four
	/// entries.
	/// </summary>
	public int[] prices = new int[] {4,10,20,35};

	public Text priceText;
	public Text PricestrockTxt;
	public Image barElement;
	public Image buttonGreenBar;
	public GameObject amazingPanelPref;
	GameObject amazingPanel;

	// Use this for initialization
	void Start () {

		UpdateComboDetail ();

	}


	/// <summary>
	/// The bar fills by 0.25 per level. A level outside 0..4 matches no case and leaves the display
	/// as it was.
	/// </summary>
	void UpdateComboDetail(){

		switch (PlayerPrefs.GetInt ("PlayerStrength")) {

		case 0:
			barElement.fillAmount = 0f;
			priceText.text = prices [0].ToString ();
			PricestrockTxt.text = priceText.text;

			Debug.Log (prices [0].ToString ());
			break;

		case 1:
			barElement.fillAmount = 0.25f;
			priceText.text = prices [1].ToString ();
			PricestrockTxt.text = priceText.text;
			break;
		case 2:
			barElement.fillAmount = 0.5f;
			priceText.text = prices [2].ToString ();
			PricestrockTxt.text = priceText.text;
			break;

		case 3:
			barElement.fillAmount = 0.75f;
			priceText.text = prices [3].ToString ();
			PricestrockTxt.text = priceText.text;

			break;
		// At the maximum level the green button bar is hidden and both texts shrink to fit
		// "Maxed".
		case 4:
			priceText.text = "Maxed";
			buttonGreenBar.enabled = false;
			PricestrockTxt.text = priceText.text;
			barElement.fillAmount = 1;
			priceText.fontSize = 23;
			PricestrockTxt.fontSize = 23;
			break;
		}
	}








	public void UpdateStrength(){

		if (FindObjectOfType<ToostPanel> () || FindObjectOfType<AmazingPanel> ()|| FindObjectOfType<StorePanel> ()) {
			return;
		}

		// The level is read once here and reused as the price index.
		int currentStrength = PlayerPrefs.GetInt ("PlayerStrength");
		Debug.Log (currentStrength + "Level No IS");
		// The strength check runs first, so prices[currentStrength] is never read at strength 4.
		if (PlayerPrefs.GetInt ("PlayerStrength") < 4 && PlayerPrefs.GetInt ("Gems") >= prices [currentStrength]) {

			Debug.Log ("Executing this");
			// Example: at level 2 with 25 gems, 25 ≥ 20, so gems become 5, the level becomes 3,
			// the bar shows 0.75 and the price shows 35.
			DeductAndUpgradeCombo (prices [currentStrength], currentStrength);
		}


	}



	void DeductAndUpgradeCombo(int price , int levelNo){

		Debug.Log ("Deduct ing  this");

		// There is no floor check here, because UpdateStrength has already checked that gems ≥
		// price.
		PlayerPrefs.SetInt ("Gems", PlayerPrefs.GetInt ("Gems") - price);

		PlayerPrefs.SetInt ("PlayerStrength",levelNo+1);

		UpgradeCurrencyPanel ();

		UpdateComboDetail ();

		ShowAmazingMessage ("You Have Increase\nThe Player Strength ");


	}


	void ShowAmazingMessage(string s){

		// While an AmazingPanel made here still exists, a later message is dropped.
		if (!amazingPanel) {
			amazingPanel = Instantiate (amazingPanelPref);
			amazingPanel.GetComponent<AmazingPanel> ().SetMessage(s);
		}

	}










	void UpgradeCurrencyPanel(){
		if (FindObjectOfType<CurrencyManager> ()) {
			FindObjectOfType<CurrencyManager> ().UpdateCoinsAndGems ();
		}

	}






	// Update is called once per frame
	void Update () {
		
	}
}
