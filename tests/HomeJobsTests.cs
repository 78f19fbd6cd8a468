/*
 * Checks the home screen's equip, national power, hiring and ship windows by calling their button
 * methods through Start.Run, then reading labels, PlayerPrefs and GlobalParam. P reads a saved int
 * with -1 for a missing key, so -1 in an assertion means the key was never written. Msg reads the
 * dialog message after a four-second wait.
 */
using UnityEngine;
using Xunit;

public class HomeJobsTests
{
	static int P(string key) { return PlayerPrefs.GetInt(key, -1); }
	static string Msg() { Start.Run("wait 4"); return Start.Text("JugeButton/MessageText"); }
	/// <summary>
	/// Color has no Equals of its own here, so Assert.Equal compares all four channels exactly
	/// through the struct's field-by-field equality.
	/// </summary>
	static Color C(int i) { return Start.Get<QuiteCheckWindowControoler>("QuiteCheckWindow").color[i]; }

	[Fact]
	public void EquipShowsChangeAndYesSwapsStock()
	{
		Start.Scene("Home", save: "HaveUnit0=1 HaveItem1=1 UnitItem0_0=0");
		// Unit 0 holds item 0 in slot 0 and one item 1 is in stock. The window sets the two side
		// by side, with colour 0 on the rise 68(+8), colour 1 on the drop 40(-5) and colour 2 on
		// the plain 320.
		Start.Run("call QuiteCheckWindow WindowOpen 0 1 0");
		Assert.Equal("Leather Shield", Start.Text("QuiteTitle0"));
		Assert.Equal("Iron Sword", Start.Text("QuiteTitle1"));
		Assert.Equal("320", Start.Text("QuiteText1"));
		Assert.Equal(C(2), Start.Get<UILabel>("QuiteText1").color);
		Assert.Equal("68(+8)", Start.Text("QuiteText3"));
		Assert.Equal(C(0), Start.Get<UILabel>("QuiteText3").color);
		Assert.Equal("40(-5)", Start.Text("QuiteText5"));
		Assert.Equal(C(1), Start.Get<UILabel>("QuiteText5").color);
		// Yes swaps stock: the held shield comes back (HaveItem0 1), the sword leaves stock
		// (HaveItem1 0) and slot 0 now saves item 1.
		Start.Run("call QuiteCheckWindow YesButton");
		Assert.Equal(new[] { 1, 0, 1 }, new[] { P("HaveItem0"), P("HaveItem1"), P("UnitItem0_0") });
		Assert.Equal("Iron Sword", Start.Text("DetealItem0"));
		Assert.False(Start.Shown("QuiteCheckWindow"));
	}

	[Fact]
	public void EquipWithoutItemChangesNothing()
	{
		Start.Scene("Home", japanese: true);
		// With nothing saved, slot 0's title reads as none in Japanese and Yes leaves the window
		// open.
		Start.Run("call QuiteCheckWindow WindowOpen 0 1 0", "call QuiteCheckWindow YesButton");
		Assert.Equal("なし", Start.Text("QuiteTitle0"));
		Assert.Equal("鉄の剣", Start.Text("QuiteTitle1"));
		Assert.True(Start.Shown("QuiteCheckWindow"));
		// The confirm dialog's Yes, with no item in stock, writes no UnitItem0_0 key.
		Start.Run("call JugeButton InstanceJugeButton 0 1 0 0", "call JugeButton YesButton");
		Assert.Equal(-1, P("UnitItem0_0"));
		Assert.False(Start.Shown("UnitDetealWindow"));
	}

	[Fact]
	public void EquipDialogYesEquipsAndNoClosesChoice()
	{
		Start.Scene("Home", save: "HaveUnit0=1 HaveItem2=1");
		Start.Run("call JugeButton InstanceJugeButton 0 2 1 0");
		Assert.StartsWith("Equipping an Herb Pouch", Msg());
		Start.Run("call JugeButton YesButton");
		// Equipping item 2 into slot 1 of unit 0 takes the single pouch out of stock, from 1 to 0.
		Assert.Equal(2, P("UnitItem0_1"));
		Assert.Equal(0, P("HaveItem2"));
		Assert.Equal("Herb Pouch", Start.Text("DetealItem1"));
		// The choice window and WindowOpenFlg are forced on so that the check after No can see
		// both turned off.
		Program.Find("ItemChoiceWindow").SetActive(true);
		GlobalParam.WindowOpenFlg = true;
		Start.Run("call JugeButton InstanceJugeButton 0 2 2 0", "call JugeButton NoButton");
		Assert.False(Start.Shown("ItemChoiceWindow") || GlobalParam.WindowOpenFlg || Start.Shown("JugeButton/YesButton"));
		Assert.Equal(-1, P("UnitItem0_2"));
	}

	[Fact]
	public void NationalPowerPaysAndWalksCloseMessages()
	{
		Start.Scene("Home", save: "HaveGold=5000");
		// Going from level 0 to 1 costs 3000 here: 5000 gold leaves 2000, and the message names
		// the new level as 2, one more than the saved CountryLevel of 1.
		Start.Run("call JugeButton InstanceJugeButton 2 0 0 0", "call JugeButton YesButton");
		Assert.Equal(2000, GlobalParam.haveGold);
		Assert.Equal(1, P("CountryLevel"));
		Assert.Contains("rose to 2!", Msg());
		// Each CloseButton moves on to the next message. The ad banner and main buttons come back
		// only with the close after the last message.
		Start.Run("call JugeButton CloseButton");
		Assert.Equal("The amount of tribute money you receive from your citizens rose by 100G!\nYour soldiers' level limit rose to 5!", Msg());
		Start.Run("call JugeButton CloseButton");
		Assert.Equal("Your SP at the start of battles rose by 100!\nYour SP increase during battles rose by 3!\nYour Deployment Limit rose by 1!", Msg());
		Start.Run("call JugeButton CloseButton");
		Assert.Equal("Alright, keep on doing your best!", Msg());
		Assert.False(Start.Shown("AdBanner"));
		Start.Run("call JugeButton CloseButton");
		Assert.True(Start.Shown("AdBanner") && Start.Shown("MainButtons"));
		Assert.False(Start.Shown("JugeButton/CloseButton") || Start.Shown("BackSeet"));
	}

	[Fact]
	public void NationalPowerShortOfGoldOrNoReturnsHome()
	{
		Start.Scene("Home");
		// HomePanel is hidden first so the checks can see that both the close after the shortage
		// and No bring it back; neither path writes CountryLevel.
		Program.Find("HomePanel").SetActive(false);
		Start.Run("call JugeButton InstanceJugeButton 2 0 0 0", "call JugeButton YesButton");
		Assert.Equal("You don't have enough money!", Msg());
		Assert.Equal(0, GlobalParam.countryLevel);
		Start.Run("call JugeButton CloseButton");
		Assert.True(Start.Shown("HomePanel"));
		Assert.False(Start.Shown("JugeButton"));
		Program.Find("HomePanel").SetActive(false);
		Program.Find("JugeButton").SetActive(true);
		Start.Run("call JugeButton InstanceJugeButton 2 0 0 0", "call JugeButton NoButton");
		Assert.True(Start.Shown("HomePanel"));
		Assert.False(Start.Shown("JugeButton"));
		Assert.Equal(-1, P("CountryLevel"));
	}

	[Fact]
	public void HireOwnsUnitAndClosesSearch()
	{
		Start.Scene("Home", save: "HaveGold=5000 HaveUnit0=1 TrainingTyutorealFlg=6");
		// Hiring unit 2 costs 500G: 5000 leaves 4500, HaveUnit2 is saved as 1, and the unit window
		// then shows Longbowman on plate #1, after unit 0.
		Start.Run("call JugeButton InstanceJugeButton 8 2 0 0");
		Assert.Equal("Do you want to hire this soldier for 500G?", Msg());
		Assert.Equal("Longbowman", Start.Text("SrchName"));
		Start.Run("call JugeButton YesButton", "call JugeButton CloseButton");
		Assert.Equal(4500, GlobalParam.haveGold);
		Assert.Equal(1, P("HaveUnit2"));
		Assert.False(Start.Shown("SrchWindow") || Start.Shown("HireChara"));
		Assert.True(Start.Shown("AdBanner"));
		Start.Run("call UnitWindow ShowUnitWindow 1");
		Assert.Equal("Longbowman", Start.Text("ListGrid/UnitPlate(Clone)#1/Name"));
	}

	[Fact]
	public void HireRefusedWhenOwnedOrShortAndNoCloses()
	{
		Start.Scene("Home", save: "HaveGold=100 HaveUnit0=1 TrainingTyutorealFlg=6");
		// Unit 0 is already owned, so Yes gives the already-hired message.
		Start.Run("call JugeButton InstanceJugeButton 8 0 0 0", "call JugeButton YesButton");
		Assert.Equal("You've already hired this soldier.", Msg());
		Start.Run("call JugeButton CloseButton", "call JugeButton InstanceJugeButton 8 2 0 0");
		Assert.False(Start.Shown("AdBanner"));
		// With 100G against the 500G price, Yes refuses, keeps the gold and writes no HaveUnit2.
		// The ad banner stays hidden while the dialog is up.
		Start.Run("call JugeButton YesButton");
		Assert.Equal("You don't have enough money!", Msg());
		Assert.Equal(100, GlobalParam.haveGold);
		Assert.Equal(-1, P("HaveUnit2"));
		Start.Run("call JugeButton CloseButton", "call JugeButton InstanceJugeButton 8 2 0 0", "call JugeButton NoButton");
		Assert.False(Start.Shown("SrchWindow"));
		Assert.True(Start.Shown("AdBanner"));
	}

	[Fact]
	public void HireInTutorialLeavesAdAndStartsSegment5()
	{
		// With TrainingTyutorealFlg 5 the hire leaves the ad banner as it was. After the close and
		// four seconds, tutorial segment 5 is playing.
		Start.Scene("Home", save: "HaveGold=5000 TrainingTyutorealFlg=5");
		Program.Find("AdBanner").SetActive(true);
		Start.Run("call JugeButton InstanceJugeButton 8 2 0 0");
		Assert.True(Start.Shown("AdBanner"));
		Start.Run("call JugeButton YesButton", "call JugeButton CloseButton", "wait 4");
		Assert.Equal(5, GlobalParam.tyutorealID);
		Assert.Equal(TyutorealData.eventTextEn[TyutorealData.eventCntorrolData[5, 0], 0], Start.Text("TyutorealPanel/Bubble0/Bubble0Text"));
	}

	[Fact]
	public void ShipCyclesAndChangesSlots()
	{
		Start.Scene("Home", save: "HaveItem3=1 UnitItem1_0=0");
		Start.Run("call ShipDetealWindow ChangeShip");
		Assert.True(Start.Shown("Ship1") && !Start.Shown("Ship0"));
		Assert.Equal(EnemyData.EnemyNameJP[1], Start.Text("ShipName"));
		Assert.Equal("Leather Shield", Start.Text("ShipItem0"));
		Start.Run("call ShipDetealWindow CoiceQuiteItem0");
		Assert.True(Start.Shown("ShipItemWindow"));
		Program.Find("ShipItemWindow").SetActive(false);
		Start.Run("call ShipDetealWindow CoiceQuiteItem1");
		Assert.False(Start.Shown("ShipItemWindow"));
		// Steel Armor goes into ship 1's slot 0: the shield returns to stock (HaveItem0 1) and the
		// armour leaves it (HaveItem3 0).
		Start.Run("call ShipDetealWindow SetQuiteItem 3 0 1");
		Assert.Equal("Steel Armor", Start.Text("ShipItem0"));
		Assert.Equal("0|0|12", string.Join("|", Start.Text("ShipParam0"), Start.Text("ShipParam1"), Start.Text("ShipParam2")));
		Assert.Equal(new[] { 1, 0 }, new[] { P("HaveItem0"), P("HaveItem3") });
		Start.Run("call ShipDetealWindow OutQuiteItem 0 1");
		Assert.Equal("None", Start.Text("ShipItem0"));
		Assert.Equal(new[] { 1, -1 }, new[] { P("HaveItem3"), P("UnitItem1_0") });
		Assert.False(GlobalParam.WindowOpenFlg);
		// Two more changes go from ship 1 to 2 to 0, so the cycle wraps after the third ship and
		// MainShipID saves 0.
		Start.Run("call ShipDetealWindow ChangeShip", "call ShipDetealWindow ChangeShip");
		Assert.Equal(0, P("MainShipID"));
		Assert.True(Start.Shown("Ship0") && !Start.Shown("Ship2"));
		Assert.Equal(EnemyData.EnemyNameJP[0], Start.Text("ShipName"));
	}
}
