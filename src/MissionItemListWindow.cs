/*
 * Lists the items an area can drop. An item's name appears only once the save holds a GetAreaItem
 * key for that area and item; otherwise "????" appears, one entry per line. AreaDatas[areaID, 2]
 * gives the first row in GetDoropItem.DropItemData and AreaDatas[areaID, 3] the number of rows, so
 * 10 and 3 read rows 10, 11 and 12.
 */
using UnityEngine;

public class MissionItemListWindow : MonoBehaviour
{
	public	UILabel			itemText 			= null;
	public	UILabel			areaName			= null;

	public void ShowList (int areaID)
	{
		if (GlobalParam.langage == 0) {
			areaName.text = MissionData.DansionNameJp[areaID] + "で見つかるアイテム";
		} else {
			areaName.text	= MissionData.DansionNameEn[areaID];
		}

		int startQuietID = MissionData.AreaDatas [areaID, 2];
		itemText.text 									= string.Empty;
		for (int n = 0; n < MissionData.AreaDatas [areaID, 3]; n ++) {

			int ItemID = GetDoropItem.DropItemData [startQuietID + n, 0];
			if (PlayerPrefs.HasKey ("GetAreaItem" + areaID + "_" + ItemID)) {
				itemText.text += "[ffffff]";
				if (GlobalParam.langage == 0) {
					itemText.text += ItemData.ItemNameJp[ItemID] + "[-]";
				} else {
					itemText.text += ItemData.ItemNameEn[ItemID] + "[-]";
				}
			} else {
				itemText.text += "[999999]????[-]";
			}
			itemText.text += "\n";
		}
	}
}
