/*
 * Runs a store that spends a currency balance kept in PlayerPrefs on an item count also kept
 * there, and separately credits fixed gem amounts by item number. PurchaseItem1 to PurchaseItem4
 * compare the balance with a price, then call DeductCurrency and AssignItem and show a success
 * toast, or show a failure toast instead. ItemPurchaseSuccessfully adds gems with no balance
 * check. Each toast kind spawns its panel from a prefab only while no panel of that kind is alive.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreCharge : MonoBehaviour {

    /// <summary>
    /// PurchaseItemN reads index N (1 to 4) of prices and itemsA together, so index 0 is not read
    /// here; for example, PurchaseItem3 costs 700 and grants 4 items.
    /// </summary>
    public int[] prices = new int[5] { 0, 200, 350, 700, 1200 };
    public int[] itemsA = new int[5] { 0, 2, 3, 4, 8 };
    /// <summary>
    /// PlayerPrefs keys for the balance and the item count; msgItem is the item label shown in the
    /// success toast.
    /// </summary>
    public string currencyString;
    public string itemString;
    public string msgItem;

    /// <summary>
    /// Holds the live toast; once Unity destroys it, the reference tests false and a new toast can
    /// be spawned.
    /// </summary>
    GameObject toastPanel;
    public GameObject toastPanelPref;

    GameObject toastPanelNeg;
    public GameObject toastPanelPrefNeg;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void DeductCurrency(int priceToDeduct)
    {
        // PlayerPrefs.GetInt gives 0 for a missing key; no check happens here, so the PurchaseItem
        // methods compare the balance first.
        PlayerPrefs.SetInt(currencyString, PlayerPrefs.GetInt(currencyString) - priceToDeduct);
    }

    void AssignItem(int itemAmount)
    {
        // A missing item key counts from 0, so the first purchase stores exactly itemAmount.
        PlayerPrefs.SetInt(itemString, PlayerPrefs.GetInt(itemString) + itemAmount);

        //Update UI
        if (FindObjectOfType<CurrencyManager>())
        {
            FindObjectOfType<CurrencyManager>().UpdateCoinsAndGems();
        }

    }

    void PurchaseItem1()
    {
        // The test uses >=, so a balance of exactly 200 buys item 1 and leaves 0.
        if (PlayerPrefs.GetInt(currencyString) >= prices[1])
        {
            DeductCurrency(prices[1]);
            AssignItem(itemsA[1]);
            ToastMsg("You Was Successfully Purchases \n" + itemsA[1] + " " + msgItem);
        }
        else
        {
            ToastMsgNeg("You Donot Have Enough\n" + currencyString);
        }
    }
    void PurchaseItem2()
    {
        if (PlayerPrefs.GetInt(currencyString) >= prices[2])
        {
            DeductCurrency(prices[2]);
            AssignItem(itemsA[2]);
            ToastMsg("You Was Successfully Purchases \n" + itemsA[2] + " " + msgItem);
        }
        else
        {
            ToastMsgNeg("You Donot Have Enough\n" + currencyString);
        }
    }
    void PurchaseItem3()
    {
        if (PlayerPrefs.GetInt(currencyString) >= prices[3])
        {
            DeductCurrency(prices[3]);
            AssignItem(itemsA[3]);
            ToastMsg("You Was Successfully Purchases \n" + itemsA[3] + " " + msgItem);
        }
        else
        {
            ToastMsgNeg("You Donot Have Enough\n" + currencyString);
        }
    }
    void PurchaseItem4()
    {
        if (PlayerPrefs.GetInt(currencyString) >= prices[4])
        {
            DeductCurrency(prices[4]);
            AssignItem(itemsA[4]);
            ToastMsg("You Was Successfully Purchases \n" + itemsA[4] + " " + msgItem);
        }
        else
        {
            ToastMsgNeg("You Donot Have Enough\n" + currencyString);
        }
    }
    
            
    public void ItemPurchaseSuccessfully(int itemNo)
    {
        // Numbers outside 1 to 4 change nothing and show no toast.
        switch (itemNo)
        {

            case 1:
                // Writes the fixed key "Gems" rather than currencyString or itemString, and skips
                // the CurrencyManager refresh that AssignItem does.
                PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems") + 200);
                ToastMsg("You Was Successfully Purchases \n" + 200 + " Gems");
                break;
            case 2:
                PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems") + 500);
                ToastMsg("You Was Successfully Purchases \n" + 500 + " Gems");
                break;
            case 3:
                PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems") + 1500);
                ToastMsg("You Was Successfully Purchases \n" + 1500 + " Gems");
                break;
            case 4:
                PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems") + 4000);
                ToastMsg("You Was Successfully Purchases \n" + 4000 + " Gems");
                break;

        }

    }

    void ToastMsg(string s)
    {
        // While a success toast is alive, a new message is dropped rather than replacing the
        // current one.
        if (!toastPanel)
        {
            toastPanel = Instantiate(toastPanelPref);

            JUIAnimation[] animatedPanel = toastPanel.GetComponentsInChildren<JUIAnimation>();
            foreach (JUIAnimation item in animatedPanel)
            {
                item.StartAnimationWithParam(JUIAnimation.AnimationType.EnterNavBar);
            }

            toastPanel.GetComponent<ToostPanel>().SetMessage(s);
        }
    }

    void ToastMsgNeg(string s)
    {
        // Failure toasts have their own slot, so one can show while a success toast is still up.
        if (!toastPanelNeg)
        {
            toastPanelNeg = Instantiate(toastPanelPrefNeg);

            JUIAnimation[] animatedPanel = toastPanelNeg.GetComponentsInChildren<JUIAnimation>();
            foreach (JUIAnimation item in animatedPanel)
            {
                item.StartAnimationWithParam(JUIAnimation.AnimationType.EnterNavBar);
            }
            toastPanelNeg.GetComponent<ToostPanel>().SetMessage(s);
        }
    }
}
