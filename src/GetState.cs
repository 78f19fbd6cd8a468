/*
 * Reads and writes the save data in PlayerPrefs. Owned units and items are rebuilt into static
 * lists by scanning keys HaveUnitN and HaveItemN across every row of the data tables. Stats come
 * from the unit table plus the five equipment slots, and party members and equipment live under
 * numbered keys. unitDataList is filled when the class initializes and again on GetUnitData;
 * haveItemDataList stays empty until GetItemData runs.
 */
using System.Collections.Generic;
using UnityEngine;

// セーブデータ(PlayerPrefs)の読み書き
public static class GetState {

	public static List<UnitDataList> unitDataList = OwnUnitList();
	public static List<ItemDataList> haveItemDataList = new List<ItemDataList>();

	// 所持ユニット一覧を作り直す
	public static void GetUnitData()
	{
		unitDataList = OwnUnitList();
	}

	private static List<UnitDataList> OwnUnitList()
	{
		List<UnitDataList> list = new List<UnitDataList>();
		for (int id = 0; id < UnitData.UnitDatas.GetLength(0); id++) {
			if (PlayerPrefs.GetInt("HaveUnit" + id) == 1) {
				list.Add(new UnitDataList { ID = id });
			}
		}
		return list;
	}

	// 所持アイテム一覧を作り直す (呼ばれるのは GetItemData(-1, true, -1) のみ)
	public static void GetItemData(int a, bool b, int c)
	{
		haveItemDataList = new List<ItemDataList>();
		for (int id = 0; id < ItemData.ItemDatas.GetLength(0); id++) {
			if (PlayerPrefs.GetInt("HaveItem" + id) > 0) {
				// A key counts as owned only when above 0, so a count of 0 or below leaves the
				// item out.
				haveItemDataList.Add(new ItemDataList { ID = id, koukaNum = ItemData.ItemDatas[id, 1] });
			}
		}
	}

	// 能力値を計算 (changeFlg: itemPos の装備を itemID に置き換えて計算)
	public static int[] GetUnitParam(bool changeFlg, int itemPos, int itemID, int unitLevel, bool itemFlg, int unitID)
	{
		int[] param = new int[6];
		for (int i = 0; i < 3; i++) {
			// Columns 1 to 3 hold base values and 4 to 6 growth per level: base 10, growth 2 at
			// level 3 gives 16. Columns 7 to 9 are copied unchanged.
			param[i] = UnitData.UnitDatas[unitID, 1 + i] + UnitData.UnitDatas[unitID, 4 + i] * unitLevel;
		}
		param[3] = UnitData.UnitDatas[unitID, 7];
		param[4] = UnitData.UnitDatas[unitID, 8];
		param[5] = UnitData.UnitDatas[unitID, 9];

		if (itemFlg) {
			int[] items = GetUnitQuietItem(unitID);
			// When changeFlg is set, slot itemPos (0 to 4) is replaced before summing, to preview
			// a swap without saving it.
			if (changeFlg) items[itemPos] = itemID;
			foreach (int item in items) {
				// The item's column 0 picks which of the six stats gets its column 1 amount; empty
				// slots (-1) are skipped.
				if (item != -1) param[ItemData.ItemDatas[item, 0]] += ItemData.ItemDatas[item, 1];
			}
		}
		return param;
	}

	// 保存されているレベルでの能力値
	public static int[] GetUnitStatsu(bool itemFlg, int unitID)
	{
		return GetUnitParam(false, -1, -1, PlayerPrefs.GetInt("unitLevel" + unitID), itemFlg, unitID);
	}

	// 出撃メンバー (-1 は空き)
	public static int[] GetStartMember(int num)
	{
		int[] member = new int[num];
		for (int i = 0; i < num; i++) {
			member[i] = PlayerPrefs.GetInt("StartMember" + i, -1);
		}
		return member;
	}

	public static void SetAdventureMenber(int[] data)
	{
		for (int i = 0; i < data.Length; i++) {
			PlayerPrefs.SetInt("StartMember" + i, data[i]);
		}
		PlayerPrefs.Save();
	}

	// 所持数に num を加える
	public static void SetItemData(int itemID, int num)
	{
		// A negative num removes items. This method does not call PlayerPrefs.Save, unlike
		// SetAdventureMenber.
		PlayerPrefs.SetInt("HaveItem" + itemID, PlayerPrefs.GetInt("HaveItem" + itemID) + num);
	}

	// 装備中のアイテム5枠 (-1 は空き)
	public static int[] GetUnitQuietItem(int unitID)
	{
		int[] items = new int[5];
		for (int i = 0; i < 5; i++) {
			items[i] = PlayerPrefs.GetInt("UnitItem" + unitID + "_" + i, -1);
		}
		return items;
	}

	// 1枠に装備 (-1 で外す)
	public static void SetUnitQuietItem(int unitID, int itemPos, int itemID)
	{
		PlayerPrefs.SetInt("UnitItem" + unitID + "_" + itemPos, itemID);
	}
}
