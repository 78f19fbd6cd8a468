/*
 * Opens the level-up window for one unit and sets the shared label's text. OpenLevelUpWindow acts
 * only while GlobalParam.WindowOpenFlg is false. It then sets the flag and stores the unitID that
 * the cost and finish-text methods read.
 */
using UnityEngine;

// 訓練所：兵士のレベルアップ画面を開く
public class TraningControoler : MonoBehaviour {

	public UnitLevelUPWindow	levelUpWindow;
	public UILabel				text;

	private int					unitID;

	public void OpenLevelUpWindow(int _unitID)
	{
		if (!GlobalParam.WindowOpenFlg) {
			GlobalParam.WindowOpenFlg = true;
			unitID = _unitID;
			levelUpWindow.gameObject.SetActive(true);
			//WindowOpen は private なので SendMessage で呼ぶ
			levelUpWindow.SendMessage("WindowOpen", unitID);
		}
	}

	//UnitPlate.GetLevelUpNeedGold と同じ式
	public int GetLevelUpNeedGold()
	{
		int level = PlayerPrefs.GetInt("unitLevel" + unitID);
		// With a saved level of 3 and column 16 equal to 2, the added cost is (int)(3*2*2*10) =
		// 120, on top of column 1 of the table row for level 3.
		return UnitData.UnitNeedEXP[level, 1] + (int)(level * UnitData.UnitDatas[unitID, 16] * UnitData.UnitDatas[unitID, 16] * 10f);
	}

	public void NoMoneyText()
	{
		if (GlobalParam.langage == 0) {
			text.text = "お金、足りてませんよ？";
		} else {
			text.text = "You don't have enough money!";
		}
	}

	public void ShowFinishText()
	{
		int level = PlayerPrefs.GetInt("unitLevel" + unitID);
		if (GlobalParam.langage == 0) {
			text.text = UnitData.UnitNameJp[unitID] + "のレベルが" + level + "になりました！";
		} else {
			text.text = UnitData.UnitNameEn[unitID] + " reached level " + level + "!";
		}
	}
}
