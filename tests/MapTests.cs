/*
 * Checks the map: which area markers show for the opened-dungeon count, the detail window and item
 * list a tapped area opens, and that taps and closes do nothing while a window is open.
 */
using UnityEngine;
using Xunit;

public class MapTests
{
	[Fact]
	public void ShowsOpenedAreasAndTheTappedOnesItems()
	{
		// OpenDansion 1 shows areas 0 and 1 and hides area 2; area 0 takes mapObjMat[1] and area 1
		// takes mapObjMat[0].
		Start.Scene("Home", save: "OpenDansion=1 GetAreaItem1_3=1");
		Start.Run("call Map ShowMapObj");
		MapControoler map = Start.Get<MapControoler>("Map");
		Assert.Equal("Forest of Beginnings", map.mapObj[0].GetComponent<TextMesh>().text);
		Assert.Equal("Misty Marsh", map.mapObj[1].GetComponent<TextMesh>().text);
		Assert.False(map.mapObj[2].activeSelf);
		Assert.Same(map.mapObjMat[1], map.mapObj[0].GetComponentInChildren<MeshRenderer>().material);
		Assert.Same(map.mapObjMat[0], map.mapObj[1].GetComponentInChildren<MeshRenderer>().material);
		Start.Run("call Map TapMapObj 1 2");
		Assert.True(Start.Shown("DansionDetealWindow"));
		Assert.True(GlobalParam.mapWindowFlg);
		Assert.Equal(2, GlobalParam.dansionBunasNum);
		Assert.Equal("Misty Marsh", Start.Text("AreaName"));
		// Items not yet found are listed as ???? and found ones by name, each on its own line
		// inside a colour tag.
		Assert.Equal("[999999]????[-]\n[ffffff]Steel Armor[-]\n[999999]????[-]\n", Start.Text("AreaItems"));
		Start.Run("call Map CloseWindow");
		Assert.False(Start.Shown("DansionDetealWindow"));
		Assert.False(GlobalParam.mapWindowFlg);
		Assert.True(Start.Shown("MapStatus"));
	}

	[Fact]
	public void TapAndCloseIgnoredWhileAWindowIsOpen()
	{
		Start.Scene("Home");
		// Each guard is tried alone: MapButtonFlg off stops the tap, and so does WindowOpenFlg on.
		// With WindowOpenFlg on again, CloseWindow leaves the window up.
		Start.Get<MapControoler>("Map").MapButtonFlg = false;
		Start.Run("call Map TapMapObj 0 0");
		Assert.False(Start.Shown("DansionDetealWindow"));
		Start.Get<MapControoler>("Map").MapButtonFlg = true;
		GlobalParam.WindowOpenFlg = true;
		Start.Run("call Map TapMapObj 0 0");
		Assert.False(Start.Shown("DansionDetealWindow"));
		GlobalParam.WindowOpenFlg = false;
		Start.Run("call Map TapMapObj 0 0");
		GlobalParam.WindowOpenFlg = true;
		Start.Run("call Map CloseWindow");
		Assert.True(Start.Shown("DansionDetealWindow"));
		Assert.True(GlobalParam.mapWindowFlg);
	}

	[Fact]
	public void ListsFoundItemsInJapanese()
	{
		Start.Scene("Home", save: "GetAreaItem0_1=1 GetAreaItem1_0=1", japanese: true);
		Start.Get<MissionItemListWindow>("AreaItemList").ShowList(0);
		Assert.Equal("はじまりの森で見つかるアイテム", Start.Text("AreaName"));
		Assert.Equal("[999999]????[-]\n[ffffff]鉄の剣[-]\n[999999]????[-]\n", Start.Text("AreaItems"));
	}
}
