/*
 * Shows one unit's details and changes its equipment. InstanceDetealPlate fills the labels from
 * GetState stats, the saved level and the equipped item IDs, where -1 marks an empty slot.
 * SetQuiteItem updates the stock and the slot, saves, and redraws with the same detealType. Both
 * close methods clear GlobalParam.WindowOpenFlg.
 */
using UnityEngine;

// 兵士の詳細ウィンドウ（名前・レベル・能力・装備）
public class UnitDetealWindow : MonoBehaviour {

	public SoundController		soundControoler;
	public UILabel				nameText;
	public UILabel				levelText;
	public UILabel[]			paramText;		//能力0-5
	public UILabel[]			itemText;		//装備5枠
	public UnitWindowController	unitWindowControoler;
	public GameObject			quiteWindow;	//装備選択・比較ウィンドウの背景

	private int					detealType;

	public void InstanceDetealPlate(int unitID, int type)
	{
		detealType = type;
		int[] param = GetState.GetUnitStatsu(true, unitID);
		int[] items = GetState.GetUnitQuietItem(unitID);

		if (GlobalParam.langage == 0) {
			nameText.text = UnitData.UnitNameJp[unitID];
		} else {
			nameText.text = UnitData.UnitNameEn[unitID];
		}
		levelText.text = "Lv." + PlayerPrefs.GetInt("unitLevel" + unitID);

		// The label count bounds the loop, so GetUnitStatsu must return at least as many values as
		// there are labels.
		for (int i = 0; i < paramText.Length; i++) {
			paramText[i].text = param[i].ToString();
		}
		for (int i = 0; i < itemText.Length; i++) {
			if (items[i] == -1) {
				itemText[i].text = (GlobalParam.langage == 0) ? "なし" : "None";
			} else if (GlobalParam.langage == 0) {
				itemText[i].text = ItemData.ItemNameJp[items[i]];
			} else {
				itemText[i].text = ItemData.ItemNameEn[items[i]];
			}
		}
	}

	//装備：外したアイテムは在庫に戻し、付けるアイテムを在庫から出す
	public void SetQuiteItem(int itemID, int itemPos, int unitID)
	{
		int[] items = GetState.GetUnitQuietItem(unitID);
		if (items[itemPos] != -1) {
			GetState.SetItemData(items[itemPos], 1);
		}
		// This also runs when itemID is already in the slot: the stock goes +1 and then -1, so the
		// count ends unchanged.
		GetState.SetItemData(itemID, -1);
		GetState.SetUnitQuietItem(unitID, itemPos, itemID);
		PlayerPrefs.Save();
		InstanceDetealPlate(unitID, detealType);
	}

	public void CloseQuiteWindow()
	{
		quiteWindow.SetActive(false);
		GlobalParam.WindowOpenFlg = false;
	}

	//閉じるボタン（レベルアップ画面では一覧が隠れているので戻す）
	public void CloseButton()
	{
		gameObject.SetActive(false);
		GlobalParam.WindowOpenFlg = false;
		unitWindowControoler.unitListWindow.SetActive(true);
	}
}
