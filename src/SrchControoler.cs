/*
 * Hires a unit for gold. ShowVisitUnit must run first, because it stores the unitID that NeedGold
 * and GoldPayDo read. GoldPayDo passes code 6 to InstanceCloseButton when the unit is already
 * owned and 2 when gold is short. Otherwise it pays, stores the gold and the ownership flag,
 * saves, and passes 0.
 */
using UnityEngine;

// 兵士の雇用
public class SrchControoler : MonoBehaviour {

	public JugeButtonController	jugeButtonControoler;
	public GameObject			srchWindow;
	public UILabel				nameText;

	private int					unitID;

	public void ShowVisitUnit(int _unitID)
	{
		unitID = _unitID;
		srchWindow.SetActive(true);
		if (GlobalParam.langage == 0) {
			nameText.text = UnitData.UnitNameJp[unitID];
		} else {
			nameText.text = UnitData.UnitNameEn[unitID];
		}
	}

	//雇用金額
	public int NeedGold()
	{
		return UnitData.UnitDatas[unitID, 10];
	}

	public void GoldPayDo()
	{
		if (PlayerPrefs.GetInt("HaveUnit" + unitID) == 1) {
			jugeButtonControoler.InstanceCloseButton(6);
		} else if (GlobalParam.haveGold < NeedGold()) {
			jugeButtonControoler.InstanceCloseButton(2);
		} else {
			GlobalParam.haveGold -= NeedGold();
			PlayerPrefs.SetInt("HaveGold", GlobalParam.haveGold);
			PlayerPrefs.SetInt("HaveUnit" + unitID, 1);
			PlayerPrefs.Save();
			GetState.GetUnitData();
			jugeButtonControoler.InstanceCloseButton(0);
		}
	}

	public void CloseSrchWindow()
	{
		srchWindow.SetActive(false);
	}
}
