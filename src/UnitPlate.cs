/*
 * Drives one reusable row of a scrolling unit list. InstancePlate fills the row from
 * GetState.unitDataList[memberDataIndex], and the UpdateFanction coroutine moves rows that the
 * main camera is not drawing by skipCount entries and fills them again, so a few plates can cover
 * a longer list. unitDetealType decides the labels and what DesideButton does: swap party slots,
 * pick a unit, open a change check, or level up. Selection state lives in
 * unitWindowControoler.choseUnitIndex and choseUnitID, where -1 means nothing chosen. A level-up
 * goes through LevelUPButton to jugeButtonControoler and then LevelUpDo, and after one second
 * HideLevelUP clears GlobalParam.WindowOpenFlg and refreshes the plate.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class UnitPlate : MonoBehaviour
{
    public UILabel nameText;
    public UILabel[] paramText;
    public UILabel LevelText;
    public UISprite charaSprite;
    public UILabel jobLabel;
    public UnitDetealWindow detealWindow;
    public UnitWindowController unitWindowControoler;
    public TraningControoler traningControoler;
    int unitID;
    int listIndex;
    /// <summary>
    /// Index into GetState.unitDataList. It changes whenever the coroutine recycles this plate, and
    /// unitID is looked up from it on each fill.
    /// </summary>
    int memberDataIndex;
    public bool choiceFlg;
    public UILabel[] buttonText;
    public GameObject button;
    Vector3 defaltPos;
    int unitDetealType;
    public GameObject infoButton;
    public GameObject menberMark;
    public Color[] buttonColor;
    public Color[] typeColor;
    public UILabel posLabel;
    public UILabel defaltNumLabel;
    public UISprite backPlateSprite;
    public Color[] backSpriteColor;
    public Color[] typeColor2;
    public GameObject pos;
    /// <summary>
    /// Row number counted from startPlate, with y = startPlate.y - plateMargin * posIndex; for
    /// example, posIndex 3 puts the plate 1.41 below startPlate.
    /// </summary>
    public int posIndex;
    public GameObject startPlate;

    /// <summary>
    /// True only if the main camera rendered this plate since the coroutine's last tick, and a
    /// rendered plate is never moved.
    /// </summary>
    bool _isRendered;

    public JugeButtonController jugeButtonControoler;
    public GameObject levelUpObj;

    public GameObject getDevelopPointEff;

    float plateMargin = 0.47f;
    /// <summary>
    /// Number of list entries a recycled plate jumps forward or back.
    /// </summary>
    int skipCount = 7;
    float upDateTime = 0.05f;

    /// <summary>
    /// Starts the recycling loop by name; it needs startPlate, posIndex and memberDataIndex set, so
    /// InstancePlate should run first.
    /// </summary>
    public void StartUpDateCoroutine()
    {
        StartCoroutine("UpdateFanction");
    }

    //キャラクタープレートを生成（引数　何番目のデータリストか,キャラデータのID,ユニット詳細表示タイプ)
    public void InstancePlate(int _listIndex, int _memberDataIndex,int type)
    {
        // Every label and visibility state is set again here, because a recycled plate still holds
        // the previous unit's values.
        unitDetealType = type;
        listIndex = _listIndex;
        memberDataIndex = _memberDataIndex;
        unitID = GetState.unitDataList[memberDataIndex].ID;
        
        int[] unitDeta = GetState.GetUnitStatsu(true,unitID);

        charaSprite.spriteName = "Unit_"+UnitData.UnitDatas[unitID,0];

        // Captured on every fill; after a recycle jump the plate has already moved, so this holds
        // the new position.
        defaltPos = gameObject.transform.position;

        // The grade in UnitDatas[unitID,16] counts from 1 and indexes the colour arrays from 0, so
        // grade 1 uses element 0 and each array needs at least as many entries as the highest
        // grade.
        backPlateSprite.color = backSpriteColor[UnitData.UnitDatas[unitID,16] - 1];
        

        if (GlobalParam.langage == 0)
        {
            nameText.text = UnitData.UnitNameJp[unitID];
            posLabel.text = "グレード";
           

        }
        else
        {
            nameText.text = UnitData.UnitNameEn[unitID];
            posLabel.text = "Grade";
        }

        posLabel.text += UnitData.UnitDatas[unitID, 16].ToString();
        posLabel.GetComponentInChildren<UISprite>().color = typeColor[UnitData.UnitDatas[unitID, 16]-1];
        posLabel.effectColor = typeColor2[UnitData.UnitDatas[unitID,16]-1];

        paramText[0].text = unitDeta[0].ToString();
        paramText[1].text = unitDeta[1].ToString();
        paramText[2].text = unitDeta[2].ToString();

        LevelText.text = PlayerPrefs.GetInt("unitLevel" + unitID).ToString();

        // Higher values rank better, and since the values are ints the A band is 36 to 40. For
        // example 38 gives "A", while 25 or less gives "D".
        if (unitDeta[3] > 40)
        {
            paramText[3].text = "S";
        }
        else if (unitDeta[3] > 35)
        {
            paramText[3].text = "A";
        }
        else if (unitDeta[3] > 30)
        {
            paramText[3].text = "B";
        }
        else if (unitDeta[3] > 25)
        {
            paramText[3].text = "C";
        }
        else
        {
            paramText[3].text = "D";
        }



        // Here lower values rank better: below 15 is "S", 15 to 18 is "A", 19 to 20 is "B", 21 to
        // 24 is "C", and 25 or more is "D"; for example 20 gives "B".
        if (unitDeta[4] < 15)
        {
            paramText[4].text = "S";
        }
        else if (unitDeta[4] < 19)
        {
            paramText[4].text = "A";
        }
        else if (unitDeta[4] < 21)
        {
            paramText[4].text = "B";
        }
        else if (unitDeta[4] < 25)
        {
            paramText[4].text = "C";
        }
        else
        {
            paramText[4].text = "D";
        }
        // -1 shows a dash. Other values are tenths of a second printed with one decimal, so 25
        // becomes "2.5" plus the language's seconds suffix.
        if (unitDeta[5] == -1)
        {
            paramText[5].text = "-";
        }
        else if (GlobalParam.langage == 0)
        {
            paramText[5].text = (unitDeta[5] * 0.1f).ToString("f1")+"秒";
        }
        else
        {
            paramText[5].text = (unitDeta[5] * 0.1f).ToString("f1") + " sec.";
        }
        //文字の調整する
        if (unitDetealType == 2)
        {
            buttonText[0].gameObject.SetActive(true);
            buttonText[1].gameObject.SetActive(false);

            if (GlobalParam.langage == 0)
            {
                buttonText[0].text = "入れる";
                infoButton.GetComponentInChildren<UILabel>().text = "詳細";
            }
            else
            {
                buttonText[0].text = "Join";
                infoButton.GetComponentInChildren<UILabel>().text = "Info";
            }

        }
        else if(unitDetealType == 3)
        {
            buttonText[0].gameObject.SetActive(false);
            buttonText[1].gameObject.SetActive(true);

            if (GlobalParam.langage == 0)
            {
                buttonText[1].text = "レベルアップ";
                // The cost is computed from the level stored at fill time; HideLevelUP refills the
                // plate after a level-up so this price follows the new level.
                buttonText[2].text = GetLevelUpNeedGold().ToString()+"G";
                infoButton.GetComponentInChildren<UILabel>().text = "装備変更";
            }
            else
            {
                buttonText[1].text = "Level UP";
                buttonText[2].text = GetLevelUpNeedGold().ToString()+"G";
                infoButton.GetComponentInChildren<UILabel>().text = "Equipment change";
            }
        }
        else
        {
            buttonText[0].gameObject.SetActive(true);
            buttonText[1].gameObject.SetActive(false);

            if (GlobalParam.langage == 0)
            {
                buttonText[0].text = "入れ替え";
                infoButton.GetComponentInChildren<UILabel>().text = "詳細";
            }
            else
            {
                buttonText[0].text = "Change";
                infoButton.GetComponentInChildren<UILabel>().text = "Info";
            }
        }

        // In slot-swap mode the player's boss unit gets no button, so it cannot be picked. A reused
        // plate shows it again for the other units.
        button.SetActive(true);
        if (unitID == GlobalParam.playerBossUnitID && unitDetealType == 0)
        {
            button.SetActive(false);
        }


        // Cleared first so a reused plate loses an earlier mark; only level-up plates check
        // whether this unit is in the current party, skipping empty -1 slots.
        menberMark.SetActive(false);

        if (unitDetealType == 3)
        {
            int[] unitData = GetState.GetStartMember(GlobalParam.playerPartyNum);


            for (int a = 0; a < unitData.Length; a++)
            {
                if (unitData[a] != -1)
                {
                    if (unitData[a] == unitID)
                    {
                        menberMark.SetActive(true);
                        break;
                    }
                }
            }
        }
    }

    //詳細ボタン
    public void OpenDetealWindow()
    {
        // The shared flag keeps a second window from opening; a level-up plate moves the detail
        // window to pos's x and hides the unit list, and other types centre it at x 0.
        if (GlobalParam.WindowOpenFlg == false)
        {
            GlobalParam.WindowOpenFlg = true;

            detealWindow.gameObject.SetActive(true);
            detealWindow.InstanceDetealPlate(unitID, unitDetealType);
            detealWindow.soundControoler.SoundPlay(20);
            //表示位置を変更
            if (unitDetealType == 3)
            {
                detealWindow.transform.position = new Vector3(pos.transform.position.x, detealWindow.transform.position.y, detealWindow.transform.position.z);
                unitWindowControoler.unitListWindow.SetActive(false);
            }
            else
            {
                detealWindow.transform.position = new Vector3(0, detealWindow.transform.position.y, detealWindow.transform.position.z);
            }

        }
    }

    //選択ボタン
    public void DesideButton()
    {
        if (GlobalParam.WindowOpenFlg == false)
        {
            switch (unitDetealType)
            {
                case 0://選択操作
                
                    // Converts listIndex to the zero-based slot index used with choseUnitIndex and
                    // GetStartMember; listIndex 1 becomes slot 0.
                    int listIndex_0 = listIndex - 1;
                    //第一選択じ
                    if (unitWindowControoler.choseUnitIndex == -1)
                    {
                        //ユニットプレートが選ばれていたら
                        if (unitWindowControoler.choseUnitID != -1)
                        {
                            unitWindowControoler.OpenChangeUnitCheckWindow(listIndex_0, unitWindowControoler.choseUnitID);
                        }
                        else
                        {
                            unitWindowControoler.choseUnitIndex = listIndex_0;
                        }



                        button.GetComponent<UIButton>().defaultColor = buttonColor[0];
                        button.GetComponentInChildren<UILabel>().effectColor = buttonColor[1];


                        if (GlobalParam.langage == 0)
                        {
                            buttonText[0].text = "選択中";
                        }
                        else
                        {
                            buttonText[0].text = "Selected";
                        }
                        unitWindowControoler.ButtanCancel(1);
                    }
                    else if (unitWindowControoler.choseUnitIndex == listIndex_0)
                    {
                        // Pressing the chosen slot again cancels the choice and resets both button
                        // groups.
                        unitWindowControoler.choseUnitIndex = -1;
                        unitWindowControoler.ButtanCancel(0);
                        unitWindowControoler.ButtanCancel(1);

                    }
                    //第二選択
                    else
                    {
                        int[] unitDeta = GetState.GetStartMember(GlobalParam.playerPartyNum);
                        int _tmpUnitDetaID = unitDeta[unitWindowControoler.choseUnitIndex];


                        // The chosen slot gets this plate's unitID and this plate's slot gets the
                        // chosen slot's old entry. With party [5,8,-1], choseUnitIndex 0, this
                        // slot 1 and unitID 8, the result is [8,5,-1], which is saved before the
                        // window redraws.
                        for (int a = 0; a < unitDeta.Length; a++)
                        {
                            if (unitWindowControoler.choseUnitIndex == a)
                            {
                                unitDeta[a] = unitID;
                            }
                            else if (listIndex_0 == a)
                            {
                                unitDeta[a] = _tmpUnitDetaID;
                            }

                        }
                        unitWindowControoler.choseUnitIndex = -1;
                        GetState.SetAdventureMenber(unitDeta);
                        unitWindowControoler.ButtanCancel(0);
                        unitWindowControoler.ShowUnitWindow(unitDetealType);
                    }                   
                    detealWindow.soundControoler.SoundPlay(20);
                    break;

                case 1://カントリー操作
                    // When no unit is picked yet, an already chosen slot goes straight to the
                    // change check; otherwise this unit is remembered. If a unit is already
                    // picked, the buttons reset, and the same unit clears the pick while a
                    // different one replaces it.
                    if (unitWindowControoler.choseUnitID == -1)
                    {
                        if(unitWindowControoler.choseUnitIndex != -1)
                        {
                            unitWindowControoler.OpenChangeUnitCheckWindow(unitWindowControoler.choseUnitIndex, unitID);
                        }
                        else
                        {
                            unitWindowControoler.choseUnitID = unitID;
                        }
                        button.GetComponent<UIButton>().defaultColor = buttonColor[0];
                        button.GetComponentInChildren<UILabel>().effectColor = buttonColor[1];
                        if (GlobalParam.langage == 0)
                        {
                            buttonText[0].text = "選択中";
                        }
                        else
                        {
                            buttonText[0].text = "Selected";
                        }
                    }
                    else
                    {
                        unitWindowControoler.ButtanCancel(1);
                        if (unitWindowControoler.choseUnitID == unitID)
                        {
                            unitWindowControoler.choseUnitID = -1;
                        }
                        else
                        {
                            unitWindowControoler.choseUnitID = unitID;
                            button.GetComponent<UIButton>().defaultColor = buttonColor[0];
                            button.GetComponentInChildren<UILabel>().effectColor = buttonColor[1];
                            if (GlobalParam.langage == 0)
                            {
                                buttonText[0].text = "選択中";
                            }
                            else
                            {
                                buttonText[0].text = "Selected";
                            }
                        }
                    }


                    detealWindow.soundControoler.SoundPlay(20);
                    break;

                case 2://見るだけ（どちらかが選ばれていたらそちらを変更する）
                    // With no slot chosen, the change check targets unitWindowControoler.SetMembar
                    // instead of a chosen slot.
                    if (unitWindowControoler.choseUnitIndex == -1)
                    {
                        unitWindowControoler.OpenChangeUnitCheckWindow(unitWindowControoler.SetMembar, unitID);
                    }
                    else
                    {
                        unitWindowControoler.OpenChangeUnitCheckWindow(unitWindowControoler.choseUnitIndex, unitID);
                    }


                    button.GetComponent<UIButton>().defaultColor = buttonColor[0];
                    button.GetComponentInChildren<UILabel>().effectColor = buttonColor[1];
                    if (GlobalParam.langage == 0)
                    {
                        buttonText[0].text = "選択中";
                    }
                    else
                    {
                        buttonText[0].text = "Selected";
                    }
                    detealWindow.soundControoler.SoundPlay(20);
                    break;
                case 3://レベルアップ
                    if (GlobalParam.WindowOpenFlg == false)
                    {
                        // Kept set while the level-up confirmation runs; HideLevelUP clears it
                        // after a successful level-up.
                        GlobalParam.WindowOpenFlg = true;

                        LevelUPButton();
                    }
                    break;
            }
        }

    }



    IEnumerator UpdateFanction()
    {
       
        while (true)
        {
            // Only a plate the main camera did not render is moved. At y 1.2 or above it jumps
            // down skipCount rows to a later entry if one exists; below -1.4 it jumps back up.
            if (_isRendered == false)
            {
                if (gameObject.transform.position.y >= 1.2f)
                {
                    if (memberDataIndex + skipCount < GetState.unitDataList.Count)
                    {
                        memberDataIndex = memberDataIndex + skipCount;

                        posIndex = posIndex + skipCount;
                        // With skipCount 7, memberDataIndex 2 and posIndex 2 become 9 and 9, and
                        // the plate lands 0.47 * 9 = 4.23 below startPlate.
                        gameObject.transform.position = new Vector3(startPlate.transform.position.x, startPlate.transform.position.y - plateMargin * posIndex, startPlate.transform.position.z);

                        InstancePlate(listIndex, memberDataIndex, unitDetealType);
                    }
                }
                else if (gameObject.transform.position.y < -1.4f)
                {
                    if (memberDataIndex - skipCount >= 0)
                    {
                        memberDataIndex = memberDataIndex - skipCount;

                        posIndex = posIndex - skipCount;
                        gameObject.transform.position = new Vector3(startPlate.transform.position.x, startPlate.transform.position.y - plateMargin * posIndex, startPlate.transform.position.z);

                        InstancePlate(listIndex, memberDataIndex, unitDetealType);
                    }
                    else if(memberDataIndex - skipCount == -1 && posIndex == skipCount)
                    {
                   
                        posIndex = posIndex - skipCount;
                        memberDataIndex = 0;
                        gameObject.transform.position = new Vector3(startPlate.transform.position.x, startPlate.transform.position.y - plateMargin * posIndex, startPlate.transform.position.z);

                        InstancePlate(listIndex, memberDataIndex, unitDetealType);
                    }
                }
            }

            // Reset each tick so the next tick only sees renders that happened during the wait.
            _isRendered = false;
            yield return new WaitForSeconds(upDateTime);
        }
    }

    void OnWillRenderObject()
    {
        // Unity calls this once for each camera about to render the object, so only the camera
        // tagged MainCamera marks the plate as visible.
        if (Camera.current.tag == "MainCamera")
        {
            _isRendered = true;
        }
    }


    //レベルアップボタン
    public void LevelUPButton()
    {
        // Registers this plate with the controller before asking for confirmation.
        jugeButtonControoler.unitPlate = this;

        // The level cap is column 2 of the CountryData row for the stored "CountryLevel"; for
        // example, at level 10 with a cap of 10 the close button with message 1 is shown instead.
        if (PlayerPrefs.GetInt("unitLevel" + unitID) < UnitData.CountryData[PlayerPrefs.GetInt("CountryLevel"), 2])
        {
            jugeButtonControoler.InstanceJugeButton(9, unitID, GetLevelUpNeedGold(), -1);
        }
        else
        {
            jugeButtonControoler.InstanceCloseButton(1);
        }

    }



    public void LevelUpDo()
    {
        if (GlobalParam.haveGold >= GetLevelUpNeedGold())
        {
            // The gold is deducted before the level rises, because GetLevelUpNeedGold reads the
            // stored level; reversing the order would charge the next level's price.
            GlobalParam.haveGold = GlobalParam.haveGold - GetLevelUpNeedGold();
            PlayerPrefs.SetInt("HaveGold", GlobalParam.haveGold);

            PlayerPrefs.SetInt("unitLevel" + unitID, PlayerPrefs.GetInt("unitLevel" + unitID) + 1);
            levelUpObj.SetActive(true);
            levelUpObj.GetComponent<TweenScale>().ResetToBeginning();
            levelUpObj.GetComponent<TweenScale>().PlayForward();

            // Cancelling first restarts the one-second timer, so quick repeated level-ups hide the
            // effect once, one second after the last.
            CancelInvoke("HideLevelUP");
            Invoke("HideLevelUP", 1f);

            jugeButtonControoler.ShowText(0);

            jugeButtonControoler.soundControoler.SoundPlay(2);
           
        }
        else
        {
            // Not enough gold: nothing changes and message 12 is shown.
            jugeButtonControoler.InstanceCloseButton(12);
        }

    }

    public int GetLevelUpNeedGold()
    {
        // The cost is a base price from UnitNeedEXP for the current level plus level * grade *
        // grade * 10. For example, level 3 at grade 2 adds 120 to the base, and the stored level
        // must be a valid row of UnitNeedEXP.
        int coin = UnitData.UnitNeedEXP[PlayerPrefs.GetInt("unitLevel" + unitID), 1] + (int)(PlayerPrefs.GetInt("unitLevel" + unitID) * UnitData.UnitDatas[unitID, 16] * UnitData.UnitDatas[unitID, 16]*10f);
        return coin;
    }

    void HideLevelUP()
    {
        levelUpObj.SetActive(false);
        // Clears the flag set in DesideButton and refills the plate so the level and price labels
        // show the new level.
        GlobalParam.WindowOpenFlg = false;
        InstancePlate(listIndex, memberDataIndex, unitDetealType);
        jugeButtonControoler.ShowText(1);
    }

    void HideDevelopEff()
    {
    }
}
