using Xunit;

public class UnitListTests
{
	[Fact]
	public void LevelUpPriceOnAPlateFollowsSavedLevelAndGrade()
	{
		// Unit 0 is grade 3: the table's price for level 2 plus 2 * 3 * 3 * 10.
		Start.Scene("Home", save: "HaveUnit0=1 HaveUnit1=1 unitLevel0=2");
		Start.Run("call UnitWindow ShowUnitWindow 3");
		UnitPlate plate = Start.Get<UnitPlate>("ListGrid/UnitPlate(Clone)");
		Assert.Equal(UnitData.UnitNeedEXP[2, 1] + 180, plate.GetLevelUpNeedGold());
		Assert.Equal(plate.GetLevelUpNeedGold() + "G", Start.Text("ListGrid/UnitPlate(Clone)/Button/PriceText"));
	}
}
