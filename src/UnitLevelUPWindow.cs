/*
 * Shows a confirmation window for raising one unit's level by one, listing three stats at the
 * stored level beside the same stats computed for the next level. WindowOpen fills the labels and
 * records unitID, and YesButton later uses that ID to spend gold and raise the stored level, so
 * WindowOpen has to run first. Both buttons do nothing while GlobalParam.showEffectFlg is true.
 * NoButton closes the window and releases the shared GlobalParam.WindowOpenFlg.
 */
using UnityEngine;

public class UnitLevelUPWindow : MonoBehaviour
{
   public UILabel[] text;
   public TraningControoler traningControoler;
   public Color[] color;
   public SoundController soundContorooler;
   public UILabel titleText;
   Color defaltColor;
   public GameObject backSprite;
   public UILabel GoldLabel;

   /// <summary>
   /// Set by WindowOpen and read by YesButton to build the "unitLevel" PlayerPrefs key.
   /// </summary>
   int unitID;
  


   public GameObject LevelUpEff;

    void WindowOpen(int _unitID)
    {
        Debug.Log(_unitID);
        backSprite.SetActive(true);
        unitID = _unitID;

        int[] oldDeta = GetState.GetUnitStatsu(true, unitID);
        // Both arrays are built from the stored level before any change, and the second asks
        // GetUnitParam for that level plus one, so the window compares the present values with the
        // next level's.
        int[] newDeta = GetState.GetUnitParam(false, -1, -1, PlayerPrefs.GetInt("unitLevel" + unitID) + 1, true, unitID);

        if (GlobalParam.langage == 0)
        {
            titleText.text = "[772200]"+UnitData.UnitNameJp[_unitID]+"[-]";
        }
        else
        {
            titleText.text = "[772200]" + UnitData.UnitNameEn[_unitID] + "[-]";
        }


        text[0].text = "Lv."+PlayerPrefs.GetInt("unitLevel"+unitID);
        text[1].text = "Lv."+(PlayerPrefs.GetInt("unitLevel" + unitID)+1);
        GoldLabel.text = "x" + traningControoler.GetLevelUpNeedGold();
        text[2].text = oldDeta[1] +" kt";
        text[3].text = newDeta[1]+" kt";

        // Exactly one of the three comparisons holds. For example, old 120 and new 135 give "135
        // kt(+15)" in color[0]; a drop uses color[1] with "(-n)"; equal values use color[2] with
        // no suffix.
        if (oldDeta[1] < newDeta[1])
        {
            text[3].color = color[0];
            text[3].text += "(+"+(newDeta[1]-oldDeta[1])+")";
        }
        if (oldDeta[1] > newDeta[1])
        {
            text[3].color = color[1];
            text[3].text += "(-" + (oldDeta[1] - newDeta[1]) + ")";
        }
        if (oldDeta[1] == newDeta[1])
        {
            text[3].color = color[2];
        }


        // Element 4 of the stat arrays gets the same colour and difference rule as element 1, and
        // element 5 follows below.
        text[4].text = oldDeta[4].ToString();
        text[5].text = newDeta[4].ToString();


        if (oldDeta[4] < newDeta[4])
        {
            text[5].color = color[0];
            text[5].text += "(+" + (newDeta[4] - oldDeta[4]) + ")";
        }
        if (oldDeta[4] > newDeta[4])
        {
            text[5].color = color[1];
            text[5].text += "(-" + (oldDeta[4] - newDeta[4]) + ")";
        }
        if (oldDeta[4] == newDeta[4])
        {
            text[5].color = color[2];
        }


        text[6].text = oldDeta[5].ToString();
        text[7].text = newDeta[5].ToString();


        if (oldDeta[5] < newDeta[5])
        {
            text[7].color = color[0];
            text[7].text += "(+" + (newDeta[5] - oldDeta[5]) + ")";
        }
        if (oldDeta[5] > newDeta[5])
        {
            text[7].color = color[1];
            text[7].text += "(-" + (oldDeta[5] - newDeta[5]) + ")";
        }
        if (oldDeta[5] == newDeta[5])
        {
            text[7].color = color[2];
        }

    }

    public void YesButton()
    {

        if (GlobalParam.showEffectFlg == false)
        {
            // The cost comes from traningControoler and is the same figure shown in GoldLabel.
            if (GlobalParam.haveGold >= traningControoler.GetLevelUpNeedGold())
            {
              

                GlobalParam.haveGold = GlobalParam.haveGold - traningControoler.GetLevelUpNeedGold();
                // The gold is saved under "HaveGold" so the stored value matches
                // GlobalParam.haveGold; the window stays open afterwards.
                PlayerPrefs.SetInt("unitLevel" + unitID, PlayerPrefs.GetInt("unitLevel" + unitID) + 1);
                PlayerPrefs.SetInt("HaveGold", GlobalParam.haveGold);



                LevelUpEff.SetActive(true);
                LevelUpEff.SendMessage("ShowEffect");

            }
            else
            {
                // With too little gold nothing is deducted, and traningControoler shows its
                // no-money message instead.
                traningControoler.NoMoneyText();
            }
        }
       
    }

    public void NoButton()
    {
        if (GlobalParam.showEffectFlg == false)
        {
            gameObject.SetActive(false);
            backSprite.SetActive(false);
            // Clearing this flag lets guarded openers such as UnitPlate.OpenDetealWindow open a
            // window again.
            GlobalParam.WindowOpenFlg = false;
        }
       

    }

}
