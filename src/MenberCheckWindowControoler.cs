/*
 * Confirms putting a unit on board, either alone or in place of another, by showing their stats
 * side by side. WindowOpen stores the unit IDs and member data and fetches both units' stats
 * through GetState.GetUnitStatsu. It fills label pairs with the values, colouring each new value
 * and appending the signed difference. YesButton then adds or swaps the member on
 * UnitWindowController. Both buttons clear its chosen unit, hide the window and clear
 * WindowOpenFlg.
 */
using UnityEngine;

public class MenberCheckWindowControoler : MonoBehaviour
{
	public UILabel[]			text					= null;
	public UnitWindowController unitWindowController = null;
	public Color[]				color					= null;
	public SoundController		soundContorooler		= null;
	public UILabel				titleText				= null;

	private Color				defaltColor;
	public GameObject			backSprite				= null;
	/// <summary>
	/// Saved for YesButton: inUnit is passed to SetMemberID and chengeMenberData to SwichMember.
	/// </summary>
	private int 				inUnit;
	private int					changeUnitID;
	private	int[]				chengeMenberData;

	public void WindowOpen (int[] _chengeMenberData, int _unitID, int _changeUnitID)
	{
		Debug.Log (_unitID + " + " + _changeUnitID);
		backSprite.SetActive (true);

		inUnit							= _unitID;		//外からの引数１
		changeUnitID					= _changeUnitID;	//引数２
		chengeMenberData				= _chengeMenberData;

		// Both arrays get half as many entries as there are labels, and GetUnitStatsu's result is
		// copied into them from index 0, so it must fit. Index 10 is read below, so text needs at
		// least 22 labels.
		int[]	defaltData				= new int[text.Length / 2];
		int[]	chengeData				= new int[text.Length / 2];
		// When _changeUnitID is -1, the unit boards without a swap. defaltData then stays all
		// zeros, so every stat shows as a gain over 0.
		if (_changeUnitID != -1) {
			GetState.GetUnitStatsu (true, _changeUnitID).CopyTo (defaltData, 0);
		}
		GetState.GetUnitStatsu (true, _unitID).CopyTo (chengeData, 0);

		if (_changeUnitID == -1) {
			if (GlobalParam.langage == 0) {
				titleText.text = "[772200]" + UnitData.UnitNameJp [_unitID] + "[4f3000]を乗船させますか？[-]";
			} else {
				titleText.text = "[4f3000]Put [772200]" + UnitData.UnitNameEn [_unitID] + "[4f3000] on board?[-]";
			}
		} else {
			if (GlobalParam.langage == 0) {
				titleText.text = "[772200]" + UnitData.UnitNameJp [_changeUnitID] + "[4f3000]を下船させ[772200]" + UnitData.UnitNameJp [_unitID] + "[4f3000]を乗船させますか？";
			} else {
				titleText.text = "[4f3000]Take [772200]" + UnitData.UnitNameEn [_changeUnitID] + "[4f3000] off and put [772200]" + UnitData.UnitNameEn [_unitID] + "[4f3000] on board?";
			}
		}
		text [2].text					= defaltData [1] + " kt";
		text [3].text					= chengeData [1] + " kt";

		// A higher new value gets color[0] and "(+diff)", a lower one color[1] and "(-diff)", and
		// an equal one color[2] with no suffix. For example, 12 against 15 shows "15 kt(+3)".
		if (defaltData [1] < chengeData [1]) {
			text [3].color = color [0];
			text [3].text += "(+" + (chengeData [1] - defaltData [1]) + ")";
		}
		if (defaltData [1] > chengeData [1]) {
			text [3].color = color [1];
			text [3].text += "(-" + (defaltData [1] - chengeData [1]) + ")";
		}
		if (defaltData [1] == chengeData [1]) {
			text [3].color = color [2];
		}

		text [4].text					= defaltData [4].ToString ();
		text [5].text					= chengeData [4].ToString ();

		if (defaltData [4] < chengeData [4]) {
			text [5].color = color [0];
			text [5].text += "(+" + (chengeData [4] -  defaltData [4]) + ")";
		}
		if (defaltData [4] > chengeData [4]) {
			text [5].color = color [1];
			text [5].text += "(-" + (defaltData [4] -  chengeData [4]) + ")";
		}
		if (defaltData [4] == chengeData [4]) {
			text [5].color = color [2];
		}



		text [6].text					= defaltData [5].ToString ();
		text [7].text					= chengeData [5].ToString ();

		if (defaltData [5] < chengeData [5]) {
			text [7].color = color [0];
			text [7].text += "(+" + (chengeData [5] - defaltData [5]) + ")";
		}
		if (defaltData [5] > chengeData [5]) {
			text [7].color = color [1];
			text [7].text += "(-" + (defaltData [5] -  chengeData [5]) + ")";
		}
		if (defaltData [5] == chengeData [5]) {
			text [7].color = color [2];
		}

		// Indices 6 and 7 are held in tenths, so 125 displays as 12.5.
		text [8].text					= (defaltData [6] / 10f) + "%";
		text [9].text					= (chengeData [6] / 10f) + "%";

		if (defaltData [6] < chengeData [6]) {
			text [9].color = color [0];
			text [9].text += "(+" + ((chengeData [6] -  defaltData [6]) / 10f) + "%)";
		}
		if (defaltData [6] > chengeData [6]) {
			text [9].color = color [1];
			text [9].text += "(-" + ((defaltData [6] -  chengeData [6]) / 10f) + "%)";
		}
		if (defaltData [6] == chengeData [6]) {
			text [9].color = color [2];
		}

		text [10].text					= (defaltData [7] / 10f) + "秒";
		text [11].text					= (chengeData [7] / 10f) + "秒";

		if (defaltData [7] < chengeData [7]) {
			text [11].color = color [0];
			text [11].text += "(+" + ((chengeData [7] - defaltData [7]) / 10f) + "秒)";
		}
		if (defaltData [7] > chengeData [7]) {
			text [11].color = color [1];
			text [11].text += "(-" + ((defaltData [7] -  chengeData [7]) / 10f) + "秒)";
		}
		if (defaltData [7] == chengeData [7]) {
			text [11].color = color [2];
		}

		text [12].text					= defaltData [10] + "/毎秒";
		text [13].text					= chengeData [10] + "/毎秒";

		// Index 10 swaps the colours: a higher value gets color[1] and a lower one color[0].
		if (defaltData [10] < chengeData [10]) {
			text [13].color = color [1];
			text [13].text += "(+" + (chengeData [10] - defaltData [10]) + ")";
		}
		if (defaltData [10] > chengeData [10]) {
			text [13].color = color [0];
			text [13].text += "(-" + (defaltData [10] -  chengeData [10]) + ")";
		}
		if (defaltData [10] == chengeData [10]) {
			text [13].color = color [2];
		}
	}

	public void YesButton ()
	{
		// A plain join (JoinFlg set and no chosen slot, choseUnitIndex -1) adds inUnit. Every
		// other case swaps using the stored member data.
		if (unitWindowController.JoinFlg && unitWindowController.choseUnitIndex == -1) {

			unitWindowController.SetMemberID(inUnit);

		} else {

			unitWindowController.SwichMember(chengeMenberData);
		}
		unitWindowController.choseUnitID = -1;
		unitWindowController.choseUnitIndex = -1;
		this.gameObject.SetActive (false);
		backSprite.SetActive (false);
		GlobalParam.WindowOpenFlg = false;
	}

	public void NoButton ()
	{
		unitWindowController.choseUnitID = -1;
		unitWindowController.choseUnitIndex = -1;
		this.gameObject.SetActive (false);
		backSprite.SetActive (false);
		GlobalParam.WindowOpenFlg = false;
		// Besides closing, NoButton cancels both selections on the unit window.
		unitWindowController.ButtanCancel(0);
		unitWindowController.ButtanCancel(1);
	}

}
