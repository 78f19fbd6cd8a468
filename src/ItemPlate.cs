/*
 * Fills one shop row from the static ItemData tables and moves it along a scrolling list.
 * InstancePlate sets the labels for the stored itemID and type, ButtonPress passes that ID to
 * shopControoler, and after StartCorutin the UpdateFanction loop relocates and refills the row, so
 * itemIndex, posIndex and startPlate must be set before that loop starts.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// ショップのアイテム一行。type 4 は購入リスト、type 2 は売却リスト。
/// 画面外に出たプレートは UnitPlate と同じく7行先（前）のアイテムに使い回す。
/// </summary>
public class ItemPlate : MonoBehaviour {

	public int itemIndex;
	/// <summary>
	/// Row offset from startPlate: the row's y is startPlate's y minus plateMargin times this
	/// value.
	/// </summary>
	public int posIndex;
	public GameObject startPlate;
	public ShopControoler shopControoler;

	public UILabel nameText;
	public UILabel effectText;
	public UILabel priceText;
	public UILabel buttonText;
	public GameObject button;

	private int itemID;
	private int type;

	float plateMargin = 0.47f;
	int skipCount = 7;
	float upDateTime = 0.05f;

	public void InstancePlate(int _itemID, bool flg, int _type, int a, int b)
	{
		itemID = _itemID;
		type = _type;

		if(GlobalParam.langage==0)
		{
			nameText.text = ItemData.ItemNameJp[itemID];
		}else{
			nameText.text = ItemData.ItemNameEn[itemID];
		}
		effectText.text = "+" + ItemData.ItemDatas[itemID,1];

		if(type==4)
		{
			priceText.text = ItemData.ShopDatas[itemID,2] + "G";
			buttonText.text = GlobalParam.langage==0 ? "買う" : "Buy";
		}else{
			//売値と所持数
			priceText.text = ItemData.ItemDatas[itemID,4] + "G";
			nameText.text += " x" + PlayerPrefs.GetInt("HaveItem"+itemID);
			buttonText.text = GlobalParam.langage==0 ? "売る" : "Sell";
		}
	}

	//買う・売るボタン
	public void ButtonPress()
	{
		if(type==4)
		{
			shopControoler.ItemBuy(itemID);
		}else{
			shopControoler.ItemSell(itemID, true);
		}
	}

	//SendMessageで呼ばれる
	public void StartCorutin()
	{
		StartCoroutine("UpdateFanction");
	}

	//リストのindex番目のアイテムID（無ければ-1）。購入リストは generateItemPlate と同じく最後の行から
	private int GetListItemID(int index)
	{
		if(type==4)
		{
			// Counts only rows whose column 1 is at most 1, starting from the last row: with
			// column 1 values {0, 2, 1}, index 0 gives row 2's ID, index 1 gives row 0's ID and
			// index 2 gives -1.
			for (int i = ItemData.ShopDatas.GetLength(0)-1; i >= 0; i--)
			{
				if(ItemData.ShopDatas[i,1] <= 1)
				{
					if(index==0) return ItemData.ShopDatas[i,0];
					index--;
				}
			}
			return -1;
		}
		return index < GetState.haveItemDataList.Count ? GetState.haveItemDataList[index].ID : -1;
	}

	IEnumerator UpdateFanction()
	{
		while (true)
		{
			int next = itemIndex;
			if(transform.position.y >= 1.2f && GetListItemID(itemIndex + skipCount) != -1)
			{
				next = itemIndex + skipCount;
			}
			else if(transform.position.y < -1.4f && itemIndex - skipCount >= 0)
			{
				next = itemIndex - skipCount;
			}

			if(next != itemIndex)
			{
				// Example: a forward jump from posIndex 0 makes it 7, which puts the row 3.29
				// below startPlate.
				posIndex += next - itemIndex;
				itemIndex = next;
				transform.position = new Vector3(startPlate.transform.position.x, startPlate.transform.position.y - plateMargin * posIndex, startPlate.transform.position.z);
				InstancePlate(GetListItemID(itemIndex), false, type, -1, -1);
			}
			yield return new WaitForSeconds(upDateTime);
		}
	}
}
