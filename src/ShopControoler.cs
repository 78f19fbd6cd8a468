/*
 * Runs a shop screen where the player buys items at listed prices, sells owned items for gold, and
 * browses both as plates in a grid. OpenBuyItemWindow and OpenSellItemWindow go through
 * CallShopItemWindow to ChangeTab0 or ChangeTab1. Each of those clears old plates, rebuilds and
 * sorts the owned-item list, then creates new plates that get a reference back to this controller.
 * Gold and item counts live in GlobalParam and PlayerPrefs. Trader messages go through a
 * typewriter label, in Japanese when langage is 0 and in English otherwise.
 */
using UnityEngine;
using System;


public class ShopControoler : MonoBehaviour {

	//アイテムウィンドウ
	public GameObject itemWindow;

	//会話テキスト
	public UILabel text;

	public SoundController soundControoler;

	public GameObject generatePlate;

	public GameObject gridObj;

	public GameObject startPlate;

	public float margin;
	/// <summary>
	/// Grid position captured on the first plate generation, then restored before and after every
	/// rebuild so the layout starts from the same place.
	/// </summary>
	private Vector3 defaltVec;

	/// <summary>
	/// Set true once defaltVec has been captured; while false, the next generateItemPlate
	/// recaptures the grid position.
	/// </summary>
	public bool instanceFlg = false;

	private bool showMode = false;

	private int type;

	private int itemPos;

	public int tabType;

	public GameObject sortButton;

	public UIButton[] tab;
    public UILabel[] tabText;
    public Color[] color;

	private bool SellFlg = false;

	private int unitID;
	/// <summary>
	/// Sort order of the owned-item list: 0 puts the highest effect value first, 1 the lowest.
	/// </summary>
	private int sortNum = 0;
	public UILabel sortText;

	/// <summary>
	/// Cleared by DellListPlate, so the next DoItemSort rebuilds haveItemDataList before sorting
	/// it.
	/// </summary>
	private bool DataBuidFlg = false;

    public GameObject arratWindow;


    /// <summary>
    /// アイテム購入処理
    /// </summary>
	public void ItemBuy(int itemID)
	{

		// Ends the running typewriter animation before the text is replaced; ResetToBeginning at
		// the end replays the new message.
		text.gameObject.GetComponent<TypewriterEffect>().Finish();


		// The held count comes from PlayerPrefs; a count of 99 still allows a purchase, while 100
		// or more is refused.
		if (PlayerPrefs.GetInt("HaveItem"+itemID) <=99)
		{
			// Column 2 of ShopDatas serves as the price; gold is deducted and saved before the
			// item is granted.
			if(GlobalParam.haveGold >= ItemData.ShopDatas[itemID,2])
			{
				GlobalParam.haveGold -= ItemData.ShopDatas[itemID,2];
				PlayerPrefs.SetInt("HaveGold",GlobalParam.haveGold);

				GetState.SetItemData(itemID,1);


				PlayerPrefs.Save();
				if(GlobalParam.langage==0)
				{text.text = "商人:\nまいどあり!";
                }else{
				text.text = "Trader:\nThank you very much!";
                }
				soundControoler.SoundPlay(5);


            }else{
				if(GlobalParam.langage==0)
				{text.text = "商人:\nお金が足りないですよ";
				}else{
				text.text = "Trader:\nYou don't have enough money.";
                }
			}
		}else{
			if(GlobalParam.langage==0)
			{text.text = "商人:\nこれ以上は持てないみたいですね";
			}else{
			text.text = "Trader:\nIt appears you cannot hold any more Items.";
			}
        }

		text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();
	}


    /// <summary>
    /// アイテム売却処理
    /// </summary>
	public void ItemSell(int itemID,bool reloadFlg)
	{
		text.gameObject.GetComponent<TypewriterEffect>().Finish();

		// Selling needs at least one held copy; the payout is column 4 of ItemDatas.
		if(PlayerPrefs.GetInt("HaveItem"+itemID)>0)
		{
			int iGold = ItemData.ItemDatas[itemID,4];
			GlobalParam.haveGold += iGold;

			// Caps gold so repeated sales cannot grow past nine digits, e.g. 999999990 plus 50 is
			// stored as 999999999.
			if(GlobalParam.haveGold>999999999)
			{
				GlobalParam.haveGold = 999999999;
			}

			PlayerPrefs.SetInt("HaveGold",GlobalParam.haveGold);


			int itemNum = PlayerPrefs.GetInt("HaveItem"+itemID);

				itemNum = itemNum - 1;
				PlayerPrefs.SetInt("HaveItem"+itemID,itemNum);

					PlayerPrefs.Save();
					if(GlobalParam.langage==0)
					{text.text = "商人:\n買い取りました！";
					}else{
					text.text = "Trader:\nPurchase complete!";
					}

					// Redraws the sell tab so the plates show the reduced count.
					if(reloadFlg)
					{
						//買い取り後に再表示
						CallShopItemWindow(1);
					}
					soundControoler.SoundPlay(4);

		}else{

			if(GlobalParam.langage==0)
			{
				text.text = "商人:\nそのアイテムは一つも持っていないようですが…";
			}else{//EN
				text.text = "Trader:\nIt appears that you have none of that particular Item...";
			}

		}

		text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();

	}

    private void ShowText()
    {
		// Besides restoring the greeting, this resets the running total in allSellGold to 0.
		GlobalParam.allSellGold = 0;
		if(GlobalParam.langage==0)
		{				
           	text.text = "商人:\nいらないアイテムがあればなんでも買い取りますよ"; 	
		}
		else
		{//en
			text.text = "Trader:\nIf you have unwanted items, I'll buy them up."; 			
		}
    }

    //ウィンドウを開く
    public void OpenBuyItemWindow()
    {
        // Opens only while WindowOpenFlg is true; CloseItemWindow and CloseWindow clear it.
        if(GlobalParam.WindowOpenFlg == true)
        {
           itemWindow.SetActive(true);
		   CallShopItemWindow(0);
        }

    }

	public void OpenSellItemWindow()
    {
        if(GlobalParam.WindowOpenFlg == true)
        {
           itemWindow.SetActive(true);
		   CallShopItemWindow(1);
        }

    }

	public void CloseItemWindow()
    {
		GlobalParam.WindowOpenFlg = false;
        itemWindow.SetActive(false);
        ShowText();
    }

	public void GetDefaltPos()
	{
		defaltVec = gridObj.transform.position;
	}


	//アイテムプレート作成
	private void generateItemPlate(int tabNum)
	{
		int index = 0;

		if(instanceFlg==false)
		{
			GetDefaltPos();
			instanceFlg = true;
            Debug.Log(defaltVec + " Shop");
		}

		gridObj.transform.position = defaltVec;
		gridObj.GetComponent<UIGrid>().enabled = true;

		if(SellFlg==false)
		{
			gridObj.transform.position = defaltVec;
			gridObj.GetComponent<UIGrid>().enabled = true;
		}
		SellFlg = false;


		// The buy tab walks ShopDatas from the last row to the first and keeps rows whose column 1
		// is at most 1. Each plate sits index times margin below startPlate, e.g. index 2 with
		// margin 100 is 200 lower. The break after index passes 6 limits the list to 7 plates.
		if(tabNum==0)
		{

			for (var i = ItemData.ShopDatas.GetLength(0)-1;i >= 0 ; i--)
			{
				
				int typeNum = 1;


				if(ItemData.ShopDatas[i,1] <= typeNum)
				{
					GameObject plateObj = Instantiate(generatePlate);
					plateObj.transform.parent = gridObj.transform;
					plateObj.transform.localScale = new Vector3(1f, 1f, 1f);		
					Vector3 pos = new Vector3(startPlate.transform.position.x,startPlate.transform.position.y - index * margin,startPlate.transform.position.z);
					plateObj.transform.position = pos;
					plateObj.GetComponent<ItemPlate>().itemIndex = index;
					plateObj.GetComponent<ItemPlate>().posIndex = index;
					plateObj.GetComponent<ItemPlate>().startPlate = startPlate;
					plateObj.GetComponent<ItemPlate>().InstancePlate(ItemData.ShopDatas[i,0], false, 4,-1, -1);
					plateObj.GetComponent<ItemPlate>().shopControoler = this;
					plateObj.SendMessage("StartCorutin");

					index++;
						if(index >6)
						{
							break;
						}
				}
			}
			sortButton.SetActive(false);
		}
		else
		{					
			// The sell tab lists owned items in the order DoItemSort left them, with the same
			// 7-plate limit.
			for (var i = 0;i < GetState.haveItemDataList.Count ; i++)
			{
		
				GameObject plateObj = Instantiate(generatePlate);
				plateObj.transform.parent = gridObj.transform;
				plateObj.transform.localScale = new Vector3(1f, 1f, 1f);		
				Vector3 pos = new Vector3(startPlate.transform.position.x,startPlate.transform.position.y - index * margin,startPlate.transform.position.z);
				plateObj.transform.position = pos;
				plateObj.GetComponent<ItemPlate>().itemIndex = index;
				plateObj.GetComponent<ItemPlate>().posIndex = index;
				plateObj.GetComponent<ItemPlate>().startPlate = startPlate;
				plateObj.GetComponent<ItemPlate>().InstancePlate(GetState.haveItemDataList[i].ID, false, 2,-1, -1);
				plateObj.GetComponent<ItemPlate>().shopControoler = this;
				plateObj.SendMessage("StartCorutin");

				index++;
				if(index >6)
				{
					break;
				}
			}
			sortButton.SetActive(true);
		}
		gridObj.transform.position = defaltVec;

	}

	/// <summary>
	/// The selected tab gets color[0] and color[2], the others color[1] and color[3], so color
	/// needs four entries and tabText must be at least as long as tab.
	/// </summary>
	private void TabViwe(int tabNum)
	{
		for(int i =0;i< tab.Length;i++)
		{
			if(i == tabNum)
			{
				tab[i].defaultColor = color[0];
				tabText[i].color = color[2];
			}else{
				tab[i].defaultColor = color[1];
				tabText[i].color = color[3];
			}
			tab[i].enabled = showMode;					

		}
	}
    private void ShopTabViwe(int tabNum)
	{
		for(int i =0;i< tab.Length;i++)
		{
			if(i == tabNum)
			{
				tab[i].defaultColor = color[0];
				tabText[i].color = color[2];
			}else{
				tab[i].defaultColor = color[1];
				tabText[i].color = color[3];
			}
			tab[i].enabled = showMode;					

		}
	}
		

	public void CallShopItemWindow(int num)
	{
		showMode = true;
		itemWindow.SetActive(true);
		// SortButton passes this value to generateItemPlate, and any value other than 0 takes the
		// owned-item branch.
		tabType = 5;

		if(num==0)
		{
			ChangeTab0();
			ShowText();
		}else{
			ChangeTab1();
		}

	}




	public void ChangeTab0()
	{
		DellListPlate();
		DoItemSort();

		generateItemPlate(0);

		soundControoler.SoundPlay(20);
	}

	public void ChangeTab1()
	{
		DellListPlate();
		DoItemSort();
		generateItemPlate(1);

		soundControoler.SoundPlay(20);
	}

	public void SortButton()
	{
		// Cycles 0, 1, 0 on each press.
		sortNum++;
		if(sortNum >1)
		{
			sortNum = 0;
		}

		DellListPlate();
		DoItemSort();
		generateItemPlate(tabType);
		soundControoler.SoundPlay(20);
	}

	private void DoItemSort()
	{
		if(DataBuidFlg == false)
		{
			// Rebuilds the owned-item list at most once per plate refresh.
			GetState.GetItemData(-1,true,-1);
			DataBuidFlg = true;
		}
		switch(sortNum)
		{
			case 0:
			if(GlobalParam.langage==0){sortText.text = "効果値:高い";}else{sortText.text = "Effect:High";}
			GetState.haveItemDataList.Sort(ItemDataList.CompareKoukaNumDesc);
			break;

			case 1:
			if(GlobalParam.langage==0){sortText.text = "効果値:低い";}else{sortText.text = "Effect:Low";}
			GetState.haveItemDataList.Sort(ItemDataList.CompareKoukaNumAsc);
			break;

		}
	}

	private void DellListPlate()
	{
		DataBuidFlg = false;
		ItemPlate[] datas = gridObj.GetComponentsInChildren<ItemPlate>();

		foreach (ItemPlate data in datas) {
		
			// The template plate named StartItemPlate is kept and all other plates are destroyed.
			if(data.gameObject.name != "StartItemPlate")
			{
				Destroy(data.gameObject);
			}
		}
	}

	/// <summary>
	/// Unlike CloseItemWindow, this closes without restoring the trader's greeting.
	/// </summary>
	public void CloseWindow()
	{
		itemWindow.SetActive (false);
		GlobalParam.WindowOpenFlg = false;
	}


}
