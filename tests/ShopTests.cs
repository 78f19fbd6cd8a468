/*
 * Checks the shop's sell and buy lists: plate names and prices, the trader's replies, gold and
 * stock after each press, sorting and the gold cap. Open loads Home with a save and opens the shop
 * through the ship window's first slot.
 */
using UnityEngine;
using Xunit;

public class ShopTests
{
	const string P = "ShopGrid/StartItemPlate(Clone)";

	static void Open(string save, string window = "OpenSellItemWindow")
	{
		Start.Scene("Home", save: save);
		Start.Run("call ShipDetealWindow CoiceQuiteItem0", "call Shop " + window);
	}

	[Fact]
	public void SellsThenBuysFromHome()
	{
		// Selling the ring for 300G takes gold from 100 to 400 and its stock to 0. Only the
		// swords' plate is left, so a second plate cannot be found.
		Open("HaveGold=100 HaveItem1=2 HaveItem5=1");
		Assert.Equal("Ring of Vigor x1", Start.Text(P + "/ItemName"));
		Assert.Equal("300G", Start.Text(P + "/ItemPrice"));
		Start.Run("call " + P + " ButtonPress", "wait 2");
		Assert.Equal("Trader:\nPurchase complete!", Start.Text("ShopText"));
		Assert.Equal(400, GlobalParam.haveGold);
		Assert.Equal(0, PlayerPrefs.GetInt("HaveItem5"));
		Assert.Equal("Iron Sword x2", Start.Text(P + "/ItemName"));
		Assert.Throws<System.ArgumentException>(() => Program.Find(P + "#1"));
		Start.Run("call Shop ChangeTab0");
		Assert.Equal("Leather Shield", Start.Text(P + "#5/ItemName"));
		Assert.Equal("150G", Start.Text(P + "#5/ItemPrice"));
		// Buying the shield for 150G takes gold from 400 to 250 and saves one HaveItem0.
		Start.Run("call " + P + "#5 ButtonPress", "wait 2");
		Assert.Equal("Trader:\nThank you very much!", Start.Text("ShopText"));
		Assert.Equal(250, PlayerPrefs.GetInt("HaveGold"));
		Assert.Equal(1, PlayerPrefs.GetInt("HaveItem0"));
		Start.Run("call Shop CloseWindow");
		Assert.False(GlobalParam.WindowOpenFlg);
		Assert.False(Start.Shown("ShopItemWindow"));
	}

	[Fact]
	public void EmptySaveRefusesBuyAndSell()
	{
		Open("", "OpenBuyItemWindow");
		Assert.Equal("Ring of Vigor|900G", Start.Text(P + "/ItemName") + "|" + Start.Text(P + "/ItemPrice"));
		Start.Run("call " + P + " ButtonPress", "wait 2");
		Assert.Equal("Trader:\nYou don't have enough money.", Start.Text("ShopText"));
		Assert.False(PlayerPrefs.HasKey("HaveItem5"));
		// Selling, called directly on the shop with no item 5 held, is refused and gold stays at
		// 0.
		Start.Get<ShopControoler>("Shop").ItemSell(5, true);
		Start.Run("wait 3");
		Assert.Equal("Trader:\nIt appears that you have none of that particular Item...", Start.Text("ShopText"));
		Assert.Equal(0, GlobalParam.haveGold);
		Start.Run("call Shop CloseItemWindow");
		Assert.False(GlobalParam.WindowOpenFlg);
		Assert.False(Start.Shown("ShopItemWindow"));
		Assert.Equal("Trader:\nIf you have unwanted items, I'll buy them up.", Start.Text("ShopText"));
	}

	[Fact]
	public void BuyRefusedAtHundredHeld()
	{
		// 100 held is the limit: the buy is refused and gold and stock stay unchanged.
		Open("HaveGold=5000 HaveItem5=100", "OpenBuyItemWindow");
		Start.Run("call Shop ChangeTab0", "call " + P + " ButtonPress", "wait 2");
		Assert.Equal("Trader:\nIt appears you cannot hold any more Items.", Start.Text("ShopText"));
		Assert.Equal(5000, GlobalParam.haveGold);
		Assert.Equal(100, PlayerPrefs.GetInt("HaveItem5"));
	}

	[Fact]
	public void SortsReusesPlatesAndCapsGold()
	{
		// Eight items held give seven plates, #0 to #6.
		Open("HaveGold=999999990 HaveItem0=1 HaveItem1=1 HaveItem2=1 HaveItem3=1 HaveItem4=1 HaveItem5=1 HaveItem6=1 HaveItem7=1");
		Assert.Equal("Effect:High", Start.Text("SortText"));
		Assert.Equal("Ring of Vigor x1", Start.Text(P + "/ItemName"));
		Assert.Equal("Iron Sword x1", Start.Text(P + "#6/ItemName"));
		Assert.Throws<System.ArgumentException>(() => Program.Find(P + "#7"));
		// After the grid is dragged, the first plate shows another item, so plates are reused as
		// the list moves.
		Start.Run("drag ShopGrid 1", "wait 1");
		Assert.Equal("Leather Shield x1", Start.Text(P + "/ItemName"));
		Start.Run("call Shop SortButton");
		Assert.Equal("Effect:Low", Start.Text("SortText"));
		Assert.Equal("Leather Shield x1", Start.Text(P + "/ItemName"));
		Assert.Equal("Steel Armor x1", Start.Text(P + "#2/ItemName"));
		Start.Run("call " + P + " ButtonPress");
		// Selling with gold at 999999990 stops at 999999999.
		Assert.Equal(999999999, GlobalParam.haveGold);
		Assert.Equal("Iron Sword x1", Start.Text(P + "/ItemName"));
	}
}
