/*
 * Exercises the upgrade screen, the level loader and the three stores by seeding PlayerPrefs,
 * driving scenes through scripted Run commands, and checking saved values, UI text and which
 * objects exist. Each test sets its values before loading a scene, so the loaded screen shows
 * them. The store tests also check timing: a store's ExitPanel closes it only after its toast has
 * been dismissed and has gone.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoreTests : GameTest
{
	[Fact]
	public void UpgradePaysGemsRaisesStrengthAndRefreshesTheDisplay()
	{
		PlayerPrefs.SetInt("Gems", 20);
		PlayerPrefs.SetString("IsSwordLock2", "false");
		Run("load Upgrade");
		// At strength 0 the price is 4, so paying leaves 20 - 4 = 16 gems, and the next price of
		// 10 then shows in PriceStroke.
		Assert.Equal("4", Get<Text>("Price").text);
		Assert.Equal("20", Get<GUIText>("Gems").text);
		Assert.Null(Obj("Sword2"));
		Assert.NotNull(Obj("Sword1"));
		Run("press Upgrader UpdateStrength");
		Assert.Equal(16, PlayerPrefs.GetInt("Gems"));
		Assert.Equal(1, PlayerPrefs.GetInt("PlayerStrength"));
		Assert.Equal("16", Get<GUIText>("Gems").text);
		Assert.Equal("10", Get<Text>("PriceStroke").text);
		// One of four strength steps fills the bar to 1 / 4 = 0.25; the next test shows that 4 is
		// the maximum.
		Assert.Equal(0.25f, Get<Image>("StrengthBar").fillAmount);
		Assert.Equal("You Have Increase\nThe Player Strength ", Text("AmazingMessage"));
	}

	[Fact]
	public void UpgradeWithTooFewGemsDoesNothingAndStrengthFourIsMaxed()
	{
		// Three gems is below the price of 4, so nothing is charged and no AmazingPanel appears.
		PlayerPrefs.SetInt("Gems", 3);
		Run("load Upgrade", "press Upgrader UpdateStrength");
		Assert.Equal(3, PlayerPrefs.GetInt("Gems"));
		Assert.Equal(0, PlayerPrefs.GetInt("PlayerStrength"));
		Assert.Null(Obj("AmazingPanel(Clone)"));

		// At strength 4 the price reads Maxed, the green bar is hidden and even 100 gems are not
		// charged.
		PlayerPrefs.SetInt("PlayerStrength", 4);
		PlayerPrefs.SetInt("Gems", 100);
		Run("load Upgrade", "press Upgrader UpdateStrength");
		Assert.Equal("Maxed", Get<Text>("Price").text);
		Assert.False(Get<Image>("GreenBar").enabled);
		Assert.Equal(100, PlayerPrefs.GetInt("Gems"));
	}

	[Fact]
	public void StartLoadingFillsTheBarAndLoadsTheSavedLevelsScene()
	{
		PlayerPrefs.SetInt("Level", 3);
		// After 6 seconds the bar reads 100 % but the scene has not changed yet; for saved level 3
		// the switch to Level2 comes within another 1.5 seconds.
		Run("load Upgrade", "press Loading StartLoadingProgress", "wait 6");
		Assert.Equal("Upgrade", Scene);
		Assert.Equal("100 %", Get<Text>("Percent").text);
		Run("wait 1.5");
		Assert.Equal("Level2", Scene);
	}

	[Fact]
	public void StartLoadingRepeatsTheSceneCycleEveryEightLevels()
	{
		// Saved level 15 maps to Level4 and saved level 60 maps to Level1.
		PlayerPrefs.SetInt("Level", 15);
		Run("load Upgrade", "press Loading StartLoadingProgress", "wait 8");
		Assert.Equal("Level4", Scene);
		PlayerPrefs.SetInt("Level", 60);
		Run("load Upgrade", "press Loading StartLoadingProgress", "wait 8");
		Assert.Equal("Level1", Scene);
	}

	[Fact]
	public void StoreChargePaysAddsTheItemAndItsStoreClosesOnceTheToastIsGone()
	{
		PlayerPrefs.SetInt("Coins", 500);
		Run("load LevelComplete", "click 400 730", "click 650 730");
		Assert.NotNull(Obj("PowerStore(Clone)"));
		Assert.Null(Obj("CoinsStore(Clone)"));
		// Item 1 costs 500 - 300 = 200 coins and gives 2 power.
		Run("press PowerStoreItems PurchaseItem1");
		Assert.Equal(300, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(2, PlayerPrefs.GetInt("Power"));
		Assert.Equal("300", Get<GUIText>("Coins").text);
		Assert.Equal("You Was Successfully Purchases \n2 Power", Text("PowerStoreToastMessage"));
		// While the toast is up, ExitPanel leaves the store open; after OK and 1.3 seconds the
		// same press closes it.
		Run("press PowerStore(Clone) ExitPanel", "wait 1.1");
		Assert.NotNull(Obj("PowerStore(Clone)"));
		Run("press PowerStoreToast(Clone) OKAmazingEvent", "wait 1.3", "press PowerStore(Clone) ExitPanel", "wait 1.1");
		Assert.Null(Obj("PowerStore(Clone)"));
		Run("click 910 730");
		Assert.NotNull(Obj("GemsStore(Clone)"));
	}

	[Fact]
	public void StoreChargeWithTooLittleCurrencyShowsNotEnough()
	{
		PlayerPrefs.SetInt("Gems", 100);
		Run("load LevelComplete", "click 650 730", "press CoinsStoreItems PurchaseItem2");
		Assert.Equal(100, PlayerPrefs.GetInt("Gems"));
		Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
		Assert.Null(Obj("CoinsStoreToast(Clone)"));
		Assert.Equal("You Donot Have Enough\nGems", Text("CoinsStoreToastNegMessage"));
	}

	[Fact]
	public void GemPacksGoThroughBillingWhichAnswersUnpaidAndTheStoreWaitsForItsToast()
	{
		PlayerPrefs.SetInt("Gems", 10);
		// With paysForTest unset, billing reports unpaid and the gems stay at 10.
		Run("load LevelComplete", "click 910 730", "press GemsStore(Clone) PurchaseItem1");
		Assert.Contains("JInApp: PurchaseGemPack 1: unpaid", Printed);
		Assert.Equal(10, PlayerPrefs.GetInt("Gems"));
		Assert.Null(Obj("GemsToast(Clone)"));
		Run("press GemsStore(Clone) WatchVideo");
		Assert.Contains("JAdColony: ShowAdV", Printed);

		Get<JInApp>("InApp").paysForTest = true;
		Run("press GemsStore(Clone) PurchaseItem2");
		// Item 2 adds 500 gems, so 10 + 500 = 510.
		Assert.Equal(510, PlayerPrefs.GetInt("Gems"));
		Assert.Equal("You Was Successfully Purchases \n500 Gems", Text("GemsToastMessage"));
		Run("press GemsStore(Clone) ExitPanel", "wait 1.1");
		Assert.NotNull(Obj("GemsStore(Clone)"));
		// The toast is still there 1.2 seconds after OK and gone by 1.3 seconds.
		Run("press GemsToast(Clone) OKAmazingEvent", "wait 1.2");
		Assert.NotNull(Obj("GemsToast(Clone)"));
		Run("wait 0.1");
		Assert.Null(Obj("GemsToast(Clone)"));
		Run("press GemsStore(Clone) ExitPanel", "wait 1.1");
		Assert.Null(Obj("GemsStore(Clone)"));
	}
}
