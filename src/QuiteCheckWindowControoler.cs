/*
 * Previews equipping an item on a unit before confirming. WindowOpen names the item now in the
 * slot and the new one. It asks GetState.GetUnitParam for the unit's stats at its saved level,
 * once without and once with the new item, and fills label pairs with values, coloured differences
 * and letter grades. YesButton hands the item, slot and unit to UnitDetealWindow.SetQuiteItem if
 * the item is still owned.
 */
using UnityEngine;

public class QuiteCheckWindowControoler : MonoBehaviour
{
	public UILabel[]			text					= null;
	public UnitDetealWindow		unitDetealWindow		= null;
	public Color[]				color					= null;
	public SoundController		soundContorooler		= null;
	public UILabel[]			titleText				= null;

	private Color				defaltColor;

	private int					itemID;
	private int					itemPos;
	private	int					changeUnitID;
	private int					unitID;

	public void WindowOpen (int _unitID, int afterItemID, int _itemPos)
	{
		itemID		= afterItemID;
		itemPos		= _itemPos;
		unitID		= _unitID;

		// The UnitItem<unit>_<slot> key holds the equipped item ID. A missing key reads as -1 and
		// is shown as none.
		int inItemID	= PlayerPrefs.GetInt ("UnitItem" + unitID + "_" + itemPos, -1);

		if (GlobalParam.langage == 0) {
			if (inItemID == -1) {
				titleText [0].text					= "なし";
			} else {
				titleText [0].text  				= ItemData.ItemNameJp[inItemID];
			}
			titleText [1].text						= ItemData.ItemNameJp[afterItemID];
		} else {
			if (inItemID == -1) {
				titleText [0].text					= "None";
			} else {
				titleText [0].text  				= ItemData.ItemNameEn[inItemID];
			}
			titleText [1].text						= ItemData.ItemNameEn[afterItemID];
		}

		int unitLevel = PlayerPrefs.GetInt ("unitLevel" + unitID);

		// The first call passes false with -1 for slot and item. The second passes true with the
		// slot and the new item.
		int[]	defaltData				= GetState.GetUnitParam(false, -1, -1, unitLevel, true, unitID);
		//装備するアイテムデータを計算してもらう
		int[]	changeData				= GetState.GetUnitParam(true, itemPos, afterItemID, unitLevel, true, unitID);

		text [0].text						= defaltData[0] .ToString();
		text [1].text						= changeData[0] .ToString();

		if (defaltData[0] < changeData[0]) {
			text [1].color = color [0];
			text [1].text += "(+" + (changeData [0] - defaltData [0]) + ")";
		}
		if (defaltData[0] > changeData[0]) {
			text [1].color = color [1];
			text [1].text += "(-" + (defaltData [0] - changeData [0]) + ")";
		}
		if (defaltData[0] == changeData[0]) {
			text [1].color = color [2];
		}

		text [2].text					= defaltData [1] + "";
		text [3].text					= changeData [1] + "";

		if (defaltData [1] < changeData [1]) {
			text [3].color = color [0];
			text [3].text += "(+" + (changeData [1] - defaltData [1]) + ")";
		}
		if (defaltData [1] > changeData [1]) {
			text [3].color = color [1];
			text [3].text += "(-" + (defaltData [1] - changeData [1]) + ")";
		}
		if (defaltData [1] == changeData [1]) {
			text [3].color = color [2];
		}

		text [4].text					= defaltData [2] + "";
		text [5].text					= changeData [2] + "";

		if (defaltData [2] < changeData [2]) {
			text [5].color = color [0];
			text [5].text += "(+" + (changeData [2] - defaltData [2]) + ")";
		}
		if (defaltData [2] > changeData [2]) {
			text [5].color = color [1];
			text [5].text += "(-" + (defaltData [2] - changeData [2]) + ")";
		}
		if (defaltData [2] == changeData [2]) {
			text [5].color = color [2];
		}

		// Index 3 is graded by thresholds: above 40 is S, above 35 A, above 30 B, above 25 C,
		// otherwise D. So 36 and exactly 40 both give A.
		if (defaltData [3] > 40) {
			text [6].text					= "S";
		} else if (defaltData [3] > 35) {
			text [6].text					= "A";
		} else if (defaltData [3] > 30) {
			text [6].text					= "B";
		} else if (defaltData [3] > 25) {
			text [6].text					= "C";
		} else {
			text [6].text					= "D";
		}

		if (changeData [3] > 40) {
			text [7].text					= "S";
		} else if (changeData [3] > 35) {
			text [7].text					= "A";
		} else if (changeData [3] > 30) {
			text [7].text					= "B";
		} else if (changeData [3] > 25) {
			text [7].text					= "C";
		} else {
			text [7].text					= "D";
		}

		// The colour compares raw values, so a pair with the same letter can still show a gain or
		// a loss.
		if (defaltData [3] < changeData [3]) {
			text [7].color = color [0];
		}
		if (defaltData [3] > changeData [3]) {
			text [7].color = color [1];
		}
		if (defaltData [3] == changeData [3]) {
			text [7].color = color [2];
		}

		// Index 4 is graded the other way: below 15 is S, below 19 A, below 21 B, below 25 C,
		// otherwise D, so 20 gives B. Its colours are likewise reversed, with a lower value taking
		// color[0].
		if (defaltData [4] < 15) {
			text [8].text = "S";
		} else if (defaltData [4] < 19) {
			text [8].text = "A";
		} else if (defaltData [4] < 21) {
			text [8].text = "B";
		} else if (defaltData [4] < 25) {
			text [8].text = "C";
		} else {
			text [8].text = "D";
		}

		if (changeData [4] < 15) {
			text [9].text = "S";
		} else if (changeData [4] < 19) {
			text [9].text = "A";
		} else if (changeData [4] < 21) {
			text [9].text = "B";
		} else if (changeData [4] < 25) {
			text [9].text = "C";
		} else {
			text [9].text = "D";
		}

		if (defaltData [4] < changeData [4]) {
			text [9].color = color [1];
		}
		if (defaltData [4] > changeData [4]) {
			text [9].color = color [0];
		}
		if (defaltData [4] == changeData [4]) {
			text [9].color = color [2];
		}
	}

	public void YesButton ()
	{
		// Ownership is checked again here. If no HaveItem count is left, the window simply stays
		// open.
		if (PlayerPrefs.GetInt ("HaveItem" + itemID) > 0) {
			unitDetealWindow.gameObject.SetActive (true);
			unitDetealWindow.SetQuiteItem (itemID, itemPos, unitID);
			this.gameObject.SetActive(false);
			GlobalParam.WindowOpenFlg = false;
		}
	}

	public void NoButton ()
	{
		// Hides only this window and leaves GlobalParam.WindowOpenFlg as it is.
		this.gameObject.SetActive (false);
	}
}
