/*
 * Tests for the unit list and party windows, driven the way a person plays. Each test starts the
 * Home scene from a save of "Key=value" pairs with Start.Scene, which also resets the shared
 * statics. It then sends commands through Start.Run: "call" a method on an object, "drag" a grid,
 * "wait", or "show" the scene. Finally it checks label text, visibility, component fields and the
 * party held in GetState. The argument to ShowUnitWindow picks the mode: 0 shows the party, 1
 * offers "Change", 2 joins a unit and 3 levels up.
 */
using System.Linq;
using Xunit;

public class UnitListTests
{
	/// <summary>
	/// Appending "#k" to a grid address picks its k-th plate, as Row does.
	/// </summary>
	const string L = "ListGrid/UnitPlate(Clone)", P = "PartyGrid/UnitPlate(Clone)";

	// One label of the first n plates of a grid, joined by "|".
	static string Row(string grid, string label, int n)
	{
		// For example, Row(P, "Name", 2) reads PartyGrid/UnitPlate(Clone)#0/Name and #1/Name,
		// giving "Knight Commander|Longbowman".
		return string.Join("|", Enumerable.Range(0, n).Select(k => Start.Text(grid + "#" + k + "/" + label)));
	}

	[Fact]
	public void LevelUpPriceOnAPlateFollowsSavedLevelAndGrade()
	{
		// Unit 0 is grade 3: the table's price for level 2 plus 2 * 3 * 3 * 10.
		Start.Scene("Home", save: "HaveUnit0=1 HaveUnit1=1 unitLevel0=2");
		Start.Run("call UnitWindow ShowUnitWindow 3");
		UnitPlate plate = Start.Get<UnitPlate>("ListGrid/UnitPlate(Clone)");
		Assert.Equal(UnitData.UnitNeedEXP[2, 1] + 180, plate.GetLevelUpNeedGold());
		// The price label shows the same number with "G" appended, so changing GetLevelUpNeedGold
		// affects both assertions.
		Assert.Equal(plate.GetLevelUpNeedGold() + "G", Start.Text("ListGrid/UnitPlate(Clone)/Button/PriceText"));
	}

	[Fact]
	public void PlatesShowStatsRanksCaptionsAndMarks()
	{
		// StartMember0=0 and StartMember1=2 put units 0 and 2 into slots 0 and 1.
		Start.Scene("Home", save: "HaveUnit0=1 HaveUnit1=1 HaveUnit2=1 HaveUnit3=1 HaveUnit4=1 HaveUnit5=1 HaveUnit6=1 StartMember0=0 StartMember1=2");
		Start.Run("call UnitWindow ShowUnitWindow 0");
		Assert.Equal("Knight Commander|Longbowman", Row(P, "Name", 2));
		Assert.False(Start.Shown(P + "/Button"));
		Assert.Equal("Change", Start.Text(P + "#1/Button/ButtonText"));
		Start.Run("call UnitWindow ShowUnitWindow 3");
		Assert.Equal("Grade3|320|60|40", Start.Text(L + "/Grade") + "|" + Row(L, "Param0", 1) + "|" + Row(L, "Param1", 1) + "|" + Row(L, "Param2", 1));
		// The ranks cover all seven owned units in order. In Param5, "-" marks units that have no
		// time.
		Assert.Equal("S|C|B|C|A|D|A", Row(L, "Param3", 7));
		Assert.Equal("S|B|C|C|D|D|S", Row(L, "Param4", 7));
		Assert.Equal("3.0 sec.|-|-|-|4.5 sec.|-|2.0 sec.", Row(L, "Param5", 7));
		Assert.Equal("Level UP|Equipment change", Start.Text(L + "/Button/LevelUpText") + "|" + Start.Text(L + "/InfoButton/InfoText"));
		// Only plates 0 and 2 are marked, since units 0 and 2 are the party members.
		Assert.Equal("TFTFFFF", string.Concat(Enumerable.Range(0, 7).Select(k => Start.Shown(L + "#" + k + "/MemberMark") ? "T" : "F")));
	}

	[Fact]
	public void JapaneseCaptionsPerType()
	{
		Start.Scene("Home", save: "HaveUnit0=1 HaveUnit6=1", japanese: true);
		Start.Run("call UnitWindow ShowUnitWindow 2");
		Assert.Equal("騎士団長|グレード3|入れる|詳細|2.0秒", Start.Text(L + "/Name") + "|" + Start.Text(L + "/Grade") + "|" + Start.Text(L + "/Button/ButtonText") + "|" + Start.Text(L + "/InfoButton/InfoText") + "|" + Start.Text(L + "#1/Param5"));
		Start.Run("call UnitWindow ShowUnitWindow 1");
		Assert.Equal("入れ替え", Start.Text(L + "/Button/ButtonText"));
		Start.Run("call UnitWindow ShowUnitWindow 3");
		Assert.Equal("レベルアップ|装備変更", Start.Text(L + "/Button/LevelUpText") + "|" + Start.Text(L + "/InfoButton/InfoText"));
	}

	[Fact]
	public void DetailsWindowLocksOtherWindowsUntilClosed()
	{
		Start.Scene("Home", save: "HaveUnit0=1 HaveUnit1=1 HaveUnit4=1");
		// In mode 1, plate #2 is the third owned unit, unit 4. It shows Lv.0 because the save sets
		// no level for it.
		Start.Run("call UnitWindow ShowUnitWindow 1", "call " + L + "#2 OpenDetealWindow");
		Assert.Equal("Battle Mage|Lv.0", Start.Text("DetealName") + "|" + Start.Text("DetealLevel"));
		// While the details are open, a second open and a DesideButton press do nothing: the name
		// stays Battle Mage and the button stays "Change".
		Start.Run("call " + L + "#1 OpenDetealWindow", "call " + L + "#1 DesideButton");
		Assert.Equal("Battle Mage|Change", Start.Text("DetealName") + "|" + Start.Text(L + "#1/Button/ButtonText"));
		Start.Run("call UnitDetealWindow CloseButton", "call " + L + "#1 DesideButton");
		Assert.False(Start.Shown("UnitDetealWindow"));
		Assert.Equal("Selected", Start.Text(L + "#1/Button/ButtonText"));
		// The level-up list hides while the details are open.
		Start.Run("call UnitWindow ShowUnitWindow 3", "call " + L + " OpenDetealWindow");
		Assert.False(Start.Shown("UnitListWindow"));
		Start.Run("call UnitDetealWindow CloseButton");
		Assert.True(Start.Shown("UnitListWindow"));
	}

	[Fact]
	public void PartySlotsSwapAndSecondPressCancels()
	{
		Start.Scene("Home", save: "HaveUnit0=1 HaveUnit1=1 HaveUnit2=1 StartMember1=2 StartMember3=1");
		Start.Run("call UnitWindow ShowUnitWindow 0", "call " + P + " DesideButton");
		Assert.Equal("Selected", Start.Text(P + "/Button/ButtonText"));
		Start.Run("call " + P + " DesideButton");
		Assert.Equal("Change", Start.Text(P + "/Button/ButtonText"));
		Assert.Equal(-1, Start.Get<UnitWindowController>("UnitWindow").choseUnitIndex);
		// The party grid lists only filled slots, so P#0 is slot 1 (unit 2) and P#1 is slot 3
		// (unit 1). Swapping them gives {-1, 1, -1, 2}.
		Start.Run("call " + P + " DesideButton", "call " + P + "#1 DesideButton");
		Assert.Equal(new[] { -1, 1, -1, 2 }, GetState.GetStartMember(4));
		Assert.Equal("Squire|Longbowman", Row(P, "Name", 2));
	}

	[Fact]
	public void CheckWindowYesSavesAndNoRestores()
	{
		Start.Scene("Home", save: "HaveUnit0=1 HaveUnit1=1 HaveUnit2=1 HaveUnit4=1 StartMember0=0 StartMember1=2");
		// Slot then unit, No: nothing saved, buttons back.
		Start.Run("call UnitWindow ShowUnitWindow 1", "call " + P + "#1 DesideButton", "call " + L + "#1 DesideButton");
		Assert.True(Start.Shown("MenberCheckWindow"));
		Assert.Equal("[4f3000]Take [772200]Longbowman[4f3000] off and put [772200]Squire[4f3000] on board?", Start.Text("CheckTitle"));
		// CheckText3 puts the change in parentheses: 35 − 45 = −10.
		Assert.Equal("45 kt|35 kt(-10)", Start.Text("CheckText2") + "|" + Start.Text("CheckText3"));
		Start.Run("call MenberCheckWindow NoButton");
		Assert.Equal("Change|Change", Start.Text(P + "#1/Button/ButtonText") + "|" + Start.Text(L + "#1/Button/ButtonText"));
		Assert.Equal(new[] { 0, 2, -1 }, GetState.GetStartMember(3));
		// Unit then slot, Yes.
		Start.Run("call " + L + "#3 DesideButton", "call " + P + "#1 DesideButton", "call MenberCheckWindow YesButton");
		Assert.Equal(new[] { 0, 4, -1 }, GetState.GetStartMember(3));
		Assert.False(GlobalParam.WindowOpenFlg);
		// Join goes into SetMembar.
		Start.Get<UnitWindowController>("UnitWindow").SetMembar = 2;
		Start.Run("call UnitWindow ShowUnitWindow 2", "call " + L + "#1 DesideButton", "call MenberCheckWindow YesButton");
		Assert.Equal(new[] { 0, 4, 1 }, GetState.GetStartMember(3));
		// Party names follow slot order, giving units 0, 4 and 1.
		Assert.Equal("Knight Commander|Battle Mage|Squire", Row(P, "Name", 3));
	}

	[Fact]
	public void ScrolledPlatesShowSevenEntriesOnAndBack()
	{
		Start.Scene("Home", save: string.Join(" ", Enumerable.Range(0, 9).Select(i => "HaveUnit" + i + "=1")) + " StartMember0=0");
		Start.Run("call UnitWindow ShowUnitWindow 3", "drag ListGrid 1.4", "wait 0.1");
		// Entries 7 and 8 exist; entry 2 has no entry 9 and stays.
		Assert.Equal("Warrior Monk|Heavy Cavalry|Longbowman", Row(L, "Name", 3));
		// After the drag, the first plate sits at y −0.89 instead of 1. It now shows unit 7, which
		// is not in the party, so it has no member mark.
		Assert.Equal(-0.89f, Program.Find(L).transform.position.y, 3);
		Assert.False(Start.Shown(L + "/MemberMark"));
		Start.Run("drag ListGrid -1.4", "wait 0.1");
		Assert.Equal("Knight Commander|Squire|Longbowman", Row(L, "Name", 3));
		Assert.Equal(1f, Program.Find(L).transform.position.y, 3);
		Assert.True(Start.Shown(L + "/MemberMark"));
	}

	[Fact]
	public void EmptySaveShowsNoPlates()
	{
		Start.Scene("Home");
		Start.Run("call UnitWindow ShowUnitWindow 0", "call UnitWindow ShowUnitWindow 3", "call UnitWindow ShowUnitWindow 2");
		// The "show" output is the scene listing, and it contains no plate clones.
		Assert.DoesNotContain("UnitPlate(Clone)", Start.Run("show"));
		Assert.Empty(GetState.unitDataList);
	}
}
