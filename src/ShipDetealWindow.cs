/*
 * Shows a ship's name, the items in its slots and parameter totals built from those items, and
 * lets items be put in or taken out. InstanceDetealPlate rebuilds the labels from
 * GetState.GetUnitQuietItem. SetQuiteItem and OutQuiteItem update the saved slot and item counts
 * through GetState, then call InstanceDetealPlate again so the display matches. ChangeShip cycles
 * MainShipID through 0, 1 and 2.
 */
using UnityEngine;


public class ShipDetealWindow : MonoBehaviour
{
	public	UILabel			nameText				= null;
	public	UILabel[]		paramText				= null;
	public	UILabel[]		ItemLabel				= null;
	
	public	GameObject		itemWindow				= null;
	public	ItemWindowControoler	itemWindowControoler		= null;
	public	SoundController			soundControoler			= null;

	public	Color[]			buttonColor				= null;

	private	int				ShowType				= 0;

	public	TweenScale		tween					= null;
	public	GameObject		backButton				= null;
	public	GameObject		teamWindowBackButton	= null;
	public	bool			itemWindowOpenFlg		= false;
	public	UISprite[]		itemIconSprite		= null;

	private	int				totalParam				= 0;

	public	UIButton[]		equipButton				= null;

	public 	int				tabType;

	public	GameObject		ItemChoiceWindow		= null;
	public	GameObject		ArrartWindow			= null;
	public GameObject[] shipObj = null;

	public void InstanceDetealPlate (int _shipID)
	{
		nameText.text = EnemyData.EnemyNameJP [_shipID];
		int[] quietItemSave		= GetState.GetUnitQuietItem(_shipID);
		int[] shipParam			= new int[paramText.Length];
		// Each filled slot adds its item's ItemDatas column 1 to the parameter chosen by column 0,
		// so items on the same parameter add up. Items giving 5 and 3 to parameter 2 show 8. Empty
		// slots (-1) add nothing. The saved slot array needs at least ItemLabel.Length entries.
		for (int i = 0; i < ItemLabel.Length; i++) {
			if (quietItemSave [i] == -1) {
				ItemLabel [i].text = (GlobalParam.langage == 0) ? "なし" : "None";
			} else {
				ItemLabel [i].text = (GlobalParam.langage == 0) ? ItemData.ItemNameJp [quietItemSave [i]] : ItemData.ItemNameEn [quietItemSave [i]];
				shipParam [ItemData.ItemDatas [quietItemSave [i], 0]] += ItemData.ItemDatas [quietItemSave [i], 1];
			}
		}
		for (int i = 0; i < paramText.Length; i++) {
			paramText [i].text = shipParam [i].ToString ();
		}
	}

	/// <summary>
	/// Each CoiceQuiteItem method opens the item window only while no other window is flagged open,
	/// then claims the shared flag.
	/// </summary>
	public void CoiceQuiteItem0 ()
	{
		if (!GlobalParam.WindowOpenFlg) {
			GlobalParam.WindowOpenFlg = true;
			itemWindow.SetActive(true);
			tabType = 0;
		}
	}

	public void CoiceQuiteItem1 ()
	{
		if (!GlobalParam.WindowOpenFlg) {
			GlobalParam.WindowOpenFlg = true;
			itemWindow.SetActive(true);
			tabType = 1;
		}
	}

	public void CoiceQuiteItem2 ()
	{
		if (!GlobalParam.WindowOpenFlg) {
			GlobalParam.WindowOpenFlg = true;
			itemWindow.SetActive(true);
			tabType = 2;
		}
	}

	public void CoiceQuiteItem3 ()
	{
		if (!GlobalParam.WindowOpenFlg) {
			GlobalParam.WindowOpenFlg = true;
			itemWindow.SetActive(true);
		}
	}

	public void CoiceQuiteItem4 ()
	{
		if (!GlobalParam.WindowOpenFlg) {
			GlobalParam.WindowOpenFlg = true;
			itemWindow.SetActive(true);
			tabType = 4;
		}
	}

	/// <summary>
	/// The old item goes back to stock (+1) before the new one is taken (-1) and saved into the
	/// slot. The display is then rebuilt.
	/// </summary>
	public void SetQuiteItem (int itemID, int itemPos, int shipID)
	{
		itemWindow.SetActive(false);
		itemWindowOpenFlg = false;

		int[] quietItemSave		= GetState.GetUnitQuietItem(shipID);
		if (quietItemSave[itemPos] != -1) {
			GetState.SetItemData (quietItemSave [itemPos], 1);
		}
		GetState.SetItemData (itemID, -1);
		GetState.SetUnitQuietItem (shipID, itemPos, itemID);

		InstanceDetealPlate (shipID);
	}

	private void QuiteItemShow ()
	{
	}

	/// <summary>
	/// Empties the slot by returning its item to stock and saving -1, then rebuilds the display and
	/// releases the shared window flag.
	/// </summary>
	public void OutQuiteItem (int itemPos, int shipID)
	{
		itemWindow.SetActive(false);
		itemWindowOpenFlg = false;

		int[] quietItemSave		= GetState.GetUnitQuietItem(shipID);
		if (quietItemSave[itemPos] != -1) {
			GetState.SetItemData (quietItemSave [itemPos], 1);
		}
		GetState.SetUnitQuietItem (shipID, itemPos, -1);

		InstanceDetealPlate (shipID);

		GlobalParam.WindowOpenFlg = false;
	}

	public void OpenChangeItemWindow (int itemID, int itemPos)
	{
		ItemChoiceWindow.SetActive (true);
	}

	public void ChangeShip ()
	{
		// Advances by one and wraps from 2 back to 0, so shipObj needs at least 3 entries. All
		// ship objects are hidden before the chosen one is shown.
		int mainShipID = PlayerPrefs.GetInt ("MainShipID") + 1;
		if (mainShipID > 2) {
			mainShipID = 0;
		}
		PlayerPrefs.SetInt ("MainShipID", mainShipID);
		for (int n = 0; n < shipObj.Length; n++) {
			shipObj [n].SetActive (false);
		}
		shipObj [mainShipID].SetActive (true);
		InstanceDetealPlate (mainShipID);
	}

}
