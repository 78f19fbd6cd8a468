/*
 * Holds the home screen's parts and handles buying the next country level, showing the main
 * buttons, starting a tutorial and hiding tutorial hands. EXPBurstDo spends gold from GlobalParam,
 * saves both values, then asks the yes/no dialog for close message 3, or 8 when gold falls short.
 */
using UnityEngine;

// ホーム画面
public class HomeController : MonoBehaviour {

	public GameObject[]			charaPrefab;
	public ADController			adControoler;
	public GameObject			unitListCloseButton;
	public GameObject			homePanel;
	public GameObject			mainButtons;
	public JugeButtonController	jugeButtonControoler;
	public TyutorealController	tyutorealController;
	public GameObject			tyutorealPanel;
	public GameObject[]			tyutorealHand;

	//国力レベルアップ
	public void EXPBurstDo()
	{
		int next = GlobalParam.countryLevel + 1;
		// The cost is column 0 of the next level's CountryData row: at level 1 with 500 gold and a
		// cost of 300, gold becomes 200 and the level becomes 2.
		if (GlobalParam.haveGold >= UnitData.CountryData[next, 0]) {
			GlobalParam.haveGold -= UnitData.CountryData[next, 0];
			GlobalParam.countryLevel = next;
			PlayerPrefs.SetInt("HaveGold", GlobalParam.haveGold);
			PlayerPrefs.SetInt("CountryLevel", GlobalParam.countryLevel);
			PlayerPrefs.Save();
			jugeButtonControoler.InstanceCloseButton(3);
		} else {
			jugeButtonControoler.InstanceCloseButton(8);
		}
	}

	public void MainButtonShow()
	{
		mainButtons.SetActive(true);
	}

	//GlobalParam.tyutorealID のチュートリアルを始める
	public void CallTyutoreal()
	{
		tyutorealPanel.SetActive(true);
		tyutorealController.StartTyutoreal();
	}

	public void DereatTyutorealHand()
	{
		for (int i = 0; i < tyutorealHand.Length; i++) {
			tyutorealHand[i].SetActive(false);
		}
	}

	//国力レベルアップ後ホーム画面に戻る
	public void EndLevelUp()
	{
		homePanel.SetActive(true);
		MainButtonShow();
	}
}
