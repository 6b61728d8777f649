using UnityEngine;

/// <summary>
/// Shows the saved coins and gems.
/// </summary>
public class CurrencyManager : MonoBehaviour {

	public GUIText coinsTxt;
	public GUIText gemsTxt;

	void Start () {
		UpdateCoinsAndGems ();
	}

	public void UpdateCoinsAndGems () {
		coinsTxt.text = PlayerPrefs.GetInt("Coins") + "";
		gemsTxt.text = PlayerPrefs.GetInt("Gems") + "";
	}
}
