// Stand-in for in-app billing: it answers unpaid and credits nothing. Only a test may set paysForTest; then it
// calls ItemPurchaseSuccessfully on the open store, as a paid purchase would.
using UnityEngine;

public class JInApp : MonoBehaviour
{
	public bool paysForTest;

	public void PurchaseGemPack(int pack)
	{
		Debug.Log("JInApp: PurchaseGemPack " + pack + (paysForTest ? ": paid" : ": unpaid"));
		if (!paysForTest) return;
		if (FindObjectOfType<StorePanel>()) FindObjectOfType<StorePanel>().ItemPurchaseSuccessfully(pack);
		else if (FindObjectOfType<StoreCharge>()) FindObjectOfType<StoreCharge>().ItemPurchaseSuccessfully(pack);
	}
}
