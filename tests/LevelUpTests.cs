/*
 * Checks unit level-ups from the unit list plates and from the training window: the price, the
 * payment, the saved level, the effect shown, and refusals for short gold or the national power
 * cap. Plate names the first plate clone, and a "#" index picks a later one.
 */
using UnityEngine;
using Xunit;

public class LevelUpTests
{
	const string Plate = "ListGrid/UnitPlate(Clone)";
	const string Msg = "JugeButton/MessageText";

	[Fact]
	public void PlateLevelUpPaysSavesRedrawsThenShortOfGold()
	{
		Start.Scene("Home", save: "HaveGold=150 HaveUnit1=1");
		// Taking unit 1 from level 0 to 1 costs 100G: 150 leaves 50, which is stored both in
		// GlobalParam and in PlayerPrefs.
		Start.Run("call UnitWindow ShowUnitWindow 3", "call " + Plate + " DesideButton", "wait 2");
		Assert.Equal("Increase Squire level for 100G?", Start.Text(Msg));
		Start.Run("call JugeButton YesButton", "wait 0.8");
		Assert.Equal(50, GlobalParam.haveGold);
		Assert.Equal(50, PlayerPrefs.GetInt("HaveGold"));
		Assert.Equal(1, PlayerPrefs.GetInt("unitLevel1"));
		Assert.True(Start.Shown(Plate + "/LevelUpObj"));
		Assert.Equal("Squire level increased!", Start.Text(Msg));
		Assert.True(GlobalParam.WindowOpenFlg);
		// The effect and WindowOpenFlg last past 0.8 s but are gone by 1.1 s. By then the plate is
		// redrawn with level 1 and the next price, 210G.
		Start.Run("wait 0.3");
		Assert.False(Start.Shown(Plate + "/LevelUpObj"));
		Assert.False(GlobalParam.WindowOpenFlg);
		Assert.Equal("1", Start.Text(Plate + "/Level"));
		Assert.Equal("210G", Start.Text(Plate + "/Button/PriceText"));
		// 50G is short of 210G, so gold and level stay as they were.
		Start.Run("call " + Plate + " DesideButton", "call JugeButton YesButton", "wait 2");
		Assert.Equal("You don't have enough money!", Start.Text(Msg));
		Assert.Equal(50, GlobalParam.haveGold);
		Assert.Equal(1, PlayerPrefs.GetInt("unitLevel1"));
		Start.Run("call JugeButton CloseButton");
		Assert.False(GlobalParam.WindowOpenFlg);
		Assert.False(Start.Shown("JugeButton/CloseButton"));
	}

	[Fact]
	public void PlateCapByCountryLevelAndNoFreeTheWindow()
	{
		// Unit 1 sits at the cap of country level 0; unit 2 is below it.
		Start.Scene("Home", save: "HaveGold=5000 HaveUnit1=1 HaveUnit2=1 unitLevel1=3");
		Start.Run("call UnitWindow ShowUnitWindow 3", "call " + Plate + "#0 DesideButton", "wait 3");
		Assert.StartsWith("At your current National Power level", Start.Text(Msg));
		Assert.True(Start.Shown("JugeButton/CloseButton"));
		Assert.False(Start.Shown("JugeButton/YesButton"));
		Start.Run("call JugeButton CloseButton");
		Assert.False(GlobalParam.WindowOpenFlg);
		Start.Run("call " + Plate + "#1 DesideButton", "call JugeButton NoButton");
		Assert.False(GlobalParam.WindowOpenFlg);
		Assert.False(Start.Shown("JugeButton/YesButton"));
		Assert.Equal(5000, GlobalParam.haveGold);
		Assert.Equal(0, PlayerPrefs.GetInt("unitLevel2"));

		// CountryLevel 1 lifts the cap, so the same level-3 unit is offered its next level for
		// 530G.
		Start.Scene("Home", save: "HaveGold=5000 HaveUnit1=1 unitLevel1=3 CountryLevel=1");
		Start.Run("call UnitWindow ShowUnitWindow 3", "call " + Plate + " DesideButton", "wait 3");
		Assert.Equal("Increase Squire level for 530G?", Start.Text(Msg));
	}

	[Fact]
	public void TrainingWindowLevelsUpIgnoresPressesDuringEffectThenShortOfGold()
	{
		Start.Scene("Home", save: "HaveGold=150 HaveUnit1=1");
				Start.Run("call Traning OpenLevelUpWindow 1");
		Assert.Equal("Lv.0", Start.Text("LevelUpWindow/LevelUpText0"));
		Assert.Equal("Lv.1", Start.Text("LevelUpWindow/LevelUpText1"));
		Assert.Equal("35 kt|39 kt(+4)", Start.Text("LevelUpWindow/LevelUpText2") + "|" + Start.Text("LevelUpWindow/LevelUpText3"));
		Assert.Equal("x100", Start.Text("LevelUpWindow/LevelUpGold"));
		// The second Yes and the No both come while the effect shows. Only one level is bought,
		// the window stays open, and TraningText stays empty instead of reporting a shortage.
		Start.Run("call LevelUpWindow YesButton", "call LevelUpWindow YesButton", "call LevelUpWindow NoButton");
		Assert.Equal(50, GlobalParam.haveGold);
		Assert.Equal(50, PlayerPrefs.GetInt("HaveGold"));
		Assert.Equal(1, PlayerPrefs.GetInt("unitLevel1"));
		Assert.True(Start.Shown("LevelUpEff"));
		Assert.True(Start.Shown("LevelUpWindow"));
		Assert.Equal("", Start.Text("TraningText"));
		// After one second the effect is gone and the result message appears; a Yes now meets the
		// 210G price with only 50G.
		Start.Run("wait 1");
		Assert.False(Start.Shown("LevelUpEff"));
		Assert.False(GlobalParam.showEffectFlg);
		Assert.Equal("Squire reached level 1!", Start.Text("TraningText"));
		Start.Run("call LevelUpWindow YesButton");
		Assert.Equal("You don't have enough money!", Start.Text("TraningText"));
		Assert.Equal(1, PlayerPrefs.GetInt("unitLevel1"));
		Start.Run("call LevelUpWindow NoButton");
		Assert.False(Start.Shown("LevelUpWindow"));
		Assert.False(GlobalParam.WindowOpenFlg);
		// Reopening shows the price from level 1 to 2, 210G, the same as on the plate.
		Start.Run("call Traning OpenLevelUpWindow 1");
		Assert.Equal("x210", Start.Text("LevelUpWindow/LevelUpGold"));
	}
}
