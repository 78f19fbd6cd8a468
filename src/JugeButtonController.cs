/*
 * Drives a shared confirmation dialog. InstanceJugeButton shows the YES and NO buttons, and
 * InstanceCloseButton shows a single close button. Each stores an event number in nowEvent and
 * writes a Japanese or English message, chosen by GlobalParam.langage. YesButton, NoButton and
 * CloseButton then switch on that same nowEvent to run the matching action on the home, search,
 * unit-detail or unit-plate controllers, so an Instance call must come before the handler it pairs
 * with. Some close events chain: closing event 3 opens 4, closing 4 opens 5, and closing 5 opens
 * 7.
 */
using UnityEngine;

public class JugeButtonController : MonoBehaviour
{
	//UILabel
	public UILabel		yesButtonLabel;
	public UILabel		noButtonLabel;
	public UILabel		messegeTextLabel;

	//ゲームオブジェクト参照
	public  SoundController soundControoler;

	//グローバル変数参照
	private int			nowEvent;
	/// <summary>
	/// Index 0 is the YES button, index 1 the NO button and index 2 the single close or OK button.
	/// </summary>
	public GameObject[]	button;
	public GameObject	backSeet;

	/// <summary>
	/// Values handed to InstanceJugeButton and used again by the handlers. For event 0, param1 is
	/// an item ID, and all three are passed on to SetQuiteItem. For event 9, param1 is a unit ID
	/// and param2 the gold cost. ShowText(0) also reads param1 as a unit index.
	/// </summary>
	private int			param1;
	private int			param2;
	private int			param3;


	public	TraningControoler	traningControoler			= null;
	public	UnitDetealWindow	unitDetealWindow			= null;
	public	ShopControoler		shopControoler				= null;
	public	GameObject			itemWindowBackSeet			= null;
	public	SrchControoler		srchControoler				= null;
	public  UnitPlate			unitPlate					= null;


	/// <summary>
	/// Every handler sets this to false before checking it, so the hide branches in YesButton and
	/// NoButton run each time.
	/// </summary>
	private bool	NoHideJugeFlg					= false;
	
	public UILabel	closeText = null;
	public GameObject	homeButton = null;
	public GameObject	charaCamera = null;

	public HomeController homeControoler = null;

	/// <summary>
	/// UIボタンを表示しそれに見合ったテキストを表示する
	/// </summary>
	/// <param name="eventNum">表示するイベントのID</param>
	/// <param name="_param1">受け取る値　１スロット目のタグ</param>
	/// <param name="_param2">受け取る値　２スロット目のタグ</param>
	/// <param name="_param3">受け取る値　３スロット目のタグ</param>
	public void InstanceJugeButton (int eventNum, int _param1, int _param2, int _param3)
	{
		param1							= _param1;
		param2							= _param2;
		param3							= _param3;

		// The same buttons and labels are reused for every event, so they are re-enabled,
		// re-animated and relabelled on each call.
		button [0].SetActive (true);
		button [1].SetActive (true);

		nowEvent						= eventNum;

		button [0].GetComponent<Animation> ().Play ();
		button [1].GetComponent<Animation> ().Play ();


		yesButtonLabel.text				= " YES";
		noButtonLabel.text				= "NO";


		// Finish completes any message that is still typing before the text is replaced. The
		// ResetToBeginning at the end then makes the new message type out from its first
		// character.
		messegeTextLabel.gameObject.GetComponent<TypewriterEffect> ().Finish ();

		// Only events 0, 8 and 9 write a new message. Every other number leaves the previous text
		// on the label.
		switch (nowEvent) {
		case	0:
			if (GlobalParam.langage == 0) {
				messegeTextLabel.text = ItemData.ItemNameJp [param1] + "を装備するとこんな感じになりますけど、装備しますか？";
			} else {
				messegeTextLabel.text = "Equipping an " + ItemData.ItemNameEn [param1] + " will produce this effect.\nDo you want to proceed?";
			}
			break;
		case	1:
			break;
		case	2:
			break;
		case	3:
			break;
		case	7:
			break;
		case	8:
			// Hire prompt: the backdrop, the visiting unit for param1 and the first character
			// prefab are shown, and the cost comes from srchControoler.NeedGold.
			backSeet.SetActive (true);
			srchControoler.ShowVisitUnit (param1);
			homeControoler.charaPrefab[0].SetActive(true);

			soundControoler.SoundPlay(0);

			if (GlobalParam.langage == 0) {
				messegeTextLabel.text = srchControoler.NeedGold () + "Gでこの兵士を雇いますか？";
			} else {
				messegeTextLabel.text = "Do you want to hire this soldier for " + srchControoler.NeedGold () + "G?";
			}


			// Once the TrainingTyutorealFlg save value is above 5, the ad is hidden while this
			// prompt is up. NoButton shows it again for the same event.
			if (PlayerPrefs.GetInt ("TrainingTyutorealFlg") > 5) {
				homeControoler.adControoler.HideAd ();
			}

			break;
		case	9:
			// The unit list close button is hidden while the level-up prompt is open, and
			// ShowText(1) turns it back on. With param2 = 300 the English text reads "Increase
			// <name> level for 300G?".
			homeControoler.unitListCloseButton.SetActive(false);
			if (GlobalParam.langage == 0) {
				messegeTextLabel.text = param2 + "Gで" + UnitData.UnitNameJp [param1] + "のレベルを上げますか？";
			} else {
				messegeTextLabel.text = "Increase " + UnitData.UnitNameEn [param1] + " level for " + param2 + "G?";
			}
			break;
		}

		messegeTextLabel.gameObject.GetComponent<TypewriterEffect> ().ResetToBeginning ();
	}

	/// <summary>
	/// YESボタンを押したときの挙動
	/// </summary>
	public void YesButton ()
	{
		soundControoler.SoundPlay (0);
		NoHideJugeFlg = false;

		if (!NoHideJugeFlg) {
			button [0].SetActive (false);
			button [1].SetActive (false);

			// The backdrop stays up only for event 8, the hire confirmation.
			if (nowEvent != 8) {
				backSeet.SetActive (false);
			}
		}

		switch (nowEvent) {
		case	0:
			// Equipping goes ahead only if the saved HaveItem count for this item is above 0.
			// Otherwise the buttons are already hidden and nothing else happens.
			if (PlayerPrefs.GetInt ("HaveItem" + param1) > 0) {
				unitDetealWindow.gameObject.SetActive (true);
				unitDetealWindow.SetQuiteItem (param1, param2, param3);
				GlobalParam.WindowOpenFlg = false;
				itemWindowBackSeet.SetActive (false);
			}
			break;
		case	1:
			break;
		case	2:
			homeControoler.EXPBurstDo();
			break;
		case	3:
			break;
		case	4:
			break;
		case	5:
			break;
		case	6:
			break;
		case	7:
			break;

		case	8:
			srchControoler.GoldPayDo();

			break;

		case	9:
			unitPlate.LevelUpDo();

			break;
		}
	}


	public void NoButton ()
	{
		// Runs the cancel step for the event first. Afterwards the YES and NO buttons and the
		// backdrop are hidden.
		soundControoler.SoundPlay (20);
		NoHideJugeFlg = false;

		switch (nowEvent) {
		case	0:
			unitDetealWindow.CloseQuiteWindow ();
			break;
		case	1:
			
			break;
		case	2:
			// Events 2 and 3 return to the home panel and deactivate this dialog's own GameObject.
			homeControoler.homePanel.SetActive (true);
			this.gameObject.SetActive (false);
			homeControoler.MainButtonShow ();
			button [2].SetActive (false);
			break;
		case	3:
			homeControoler.homePanel.SetActive (true);
			this.gameObject.SetActive (false);
			homeControoler.MainButtonShow ();
			button [2].SetActive (false);
			break;
		case	4:
			break;
		case	5:

			break;
		case	6:
			break;
		case	7:
			srchControoler.CloseSrchWindow ();
			break;
		case	8:
			srchControoler.CloseSrchWindow ();

			if (PlayerPrefs.GetInt ("TrainingTyutorealFlg") > 5) {
				homeControoler.adControoler.ShowAd ();
			}
			break;
		case	9:
			// Clears the window flag, and ShowText(1) restores the follow-up question and the unit
			// list close button.
			GlobalParam.WindowOpenFlg = false;
			ShowText (1);
			break;
		}

		if (!NoHideJugeFlg) {
			button [0].SetActive (false);
			button [1].SetActive (false);

			backSeet.SetActive (false);
		} else {

		}
	}

	/// <summary>
	/// Shows button[2] labelled CLOSE, or OK for events 3, 4, 5 and 7, and writes the message for
	/// eventNum. Numbers without a case keep the previous text.
	/// </summary>
	public void InstanceCloseButton (int eventNum)
	{
		nowEvent = eventNum;

		button [2].SetActive (true);
		button [2].GetComponent<Animation> ().Play ();
		closeText.text = "CLOSE";
		messegeTextLabel.GetComponent<TypewriterEffect> ().Finish ();

		switch (nowEvent) {
		case	1:
			homeControoler.unitListCloseButton.SetActive (false);
			if (GlobalParam.langage == 0) {
				messegeTextLabel.text = "今の国力レベルでは\nこの兵士のレベルを\nこれ以上上げることが\nできません";
			} else {
				messegeTextLabel.text = "At your current National Power level, you can't raise this soldier's level any higher than this.";
			}
			break;
		case	2:
			if (GlobalParam.langage == 0) {
				messegeTextLabel.text = "お金、足りてませんよ？";
			} else {
				messegeTextLabel.text = "You don't have enough money!";
			}
			break;
		case	3:
			backSeet.SetActive (true);
			closeText.text = "OK";
			if (GlobalParam.langage == 0) {
				// Shows countryLevel + 1, so a countryLevel of 2 displays level 3.
				messegeTextLabel.text = "おめでとうございます\n国力レベルが" + (GlobalParam.countryLevel + 1) + "になりました！";
			} else {
				messegeTextLabel.text = "Congratulations! Your National Power level rose to " + (GlobalParam.countryLevel + 1) + "!";
			}
			break;
		case	4:
			closeText.text = "OK";
			// The rise in CountryData column 1 between row countryLevel and the row below it. This
			// needs countryLevel to be at least 1. For example, rows holding 100 and 150 give 50G.
			int value1 = UnitData.CountryData [GlobalParam.countryLevel, 1] - UnitData.CountryData [GlobalParam.countryLevel - 1, 1];
			if (GlobalParam.langage == 0) {
				messegeTextLabel.text = "国民からの献上金額が" + value1 + "G増えました！\n兵士のレベル上限が" + UnitData.CountryData [GlobalParam.countryLevel, 2] + "になりました！";
			} else {
				messegeTextLabel.text = "The amount of tribute money you receive from your citizens rose by " + value1 + "G!\nYour soldiers' level limit rose to " + UnitData.CountryData [GlobalParam.countryLevel, 2] + "!";
			}
			break;
		case	5:
			closeText.text = "OK";
			// value2 and value3 scale the same column-3 difference by 0.25 and by 0.0075,
			// truncating toward zero. A difference of 1000 gives 250 and 7.
			int value2 = (int)((UnitData.CountryData [GlobalParam.countryLevel, 3] - UnitData.CountryData [GlobalParam.countryLevel - 1, 3]) * 0.25f);
			int value3 = (int)((UnitData.CountryData [GlobalParam.countryLevel, 3] - UnitData.CountryData [GlobalParam.countryLevel - 1, 3]) * 0.0075f);
			int value4 = UnitData.CountryData [GlobalParam.countryLevel, 4] - UnitData.CountryData [GlobalParam.countryLevel - 1, 4];
			if (GlobalParam.langage == 0) {
				messegeTextLabel.text = "バトル開始時のSPが" + value2 + "増えました！\nバトル中のSP増加量が" + value3 + "増えました！\n出撃上限数が" + value4 + "増えました！";
			} else {
				messegeTextLabel.text = "Your SP at the start of battles rose by " + value2 + "!\nYour SP increase during battles rose by " + value3 + "!\nYour Deployment Limit rose by " + value4 + "!";
			}
			break;
		case	6:
			// Already-hired notice: the character camera and prefab and the backdrop are shown,
			// and the home button is hidden.
			charaCamera.SetActive(true);
			homeControoler.charaPrefab[0].SetActive(true);
			backSeet.SetActive (true);
			homeButton.SetActive (false);
			if (GlobalParam.langage == 0) {
				messegeTextLabel.text = "この兵士はすでに雇っていますよ";
			} else {
				messegeTextLabel.text = "You've already hired this soldier.";
			}
			break;
		case	7:
			closeText.text = "OK";
			if (GlobalParam.langage == 0) {
				messegeTextLabel.text = "では、引き続き頑張りましょう！";
			} else {
				messegeTextLabel.text = "Alright, keep on doing your best!";
			}
			break;
		case	8:
			if (GlobalParam.langage == 0) {
				messegeTextLabel.text = "お金、足りてませんよ？";
			} else {
				messegeTextLabel.text = "You don't have enough money!";
			}
			break;
		case	9:
			break;
		case	10:
			break;
		case	11:
			break;
		case	12:
			if (GlobalParam.langage == 0) {
				messegeTextLabel.text = "お金、足りてませんよ？";
			} else {
				messegeTextLabel.text = "You don't have enough money!";
			}
			break;
		}

		messegeTextLabel.GetComponent<TypewriterEffect> ().ResetToBeginning ();
	}


	public void CloseButton ()
	{
		NoHideJugeFlg = false;
		soundControoler.SoundPlay (20);
		switch (nowEvent) {
		case	0:
			srchControoler.CloseSrchWindow ();

			button [2].SetActive (false);
			homeControoler.charaPrefab[0].SetActive(false);

			// Only a value of exactly 5 sends the player to tutorial step 5. Any other value shows
			// the ad.
			if (PlayerPrefs.GetInt ("TrainingTyutorealFlg") == 5) {
				GlobalParam.tyutorealID = 5;
				homeControoler.CallTyutoreal();
				homeControoler.DereatTyutorealHand();
			} else {
				homeControoler.adControoler.ShowAd ();
			}
			break;
		case	1:
			GlobalParam.WindowOpenFlg = false;
			ShowText (1);
			button [2].SetActive (false);
			break;
		case	2:
			srchControoler.CloseSrchWindow ();
			button [2].SetActive (false);
			homeControoler.adControoler.ShowAd ();
			break;
		case	3:
			// Events 3, 4 and 5 each replace the message with the next level-up summary. Event 7
			// finally closes the dialog and calls EndLevelUp.
			InstanceCloseButton (4);
			break;
		case	4:
			InstanceCloseButton (5);
			break;
		case	5:
			InstanceCloseButton (7);
			break;
		case	6:
			srchControoler.CloseSrchWindow ();
			button [2].SetActive (false);
			homeControoler.adControoler.ShowAd ();
			break;
		case	7:
			button [2].SetActive (false);
			backSeet.SetActive (false);
			homeControoler.EndLevelUp();
			homeControoler.adControoler.ShowAd ();
			GlobalParam.mapWindowFlg = false;
			break;
		case	8:
			// Events 8 to 11 all return to the home panel and deactivate this dialog's GameObject.
			homeControoler.homePanel.SetActive (true);
			this.gameObject.SetActive (false);
			homeControoler.MainButtonShow ();
			button [2].SetActive (false);
			break;
		case	9:
			homeControoler.homePanel.SetActive (true);
			this.gameObject.SetActive (false);
			homeControoler.MainButtonShow ();
			button [2].SetActive (false);
			break;
		case	10:
			homeControoler.homePanel.SetActive (true);
			this.gameObject.SetActive (false);
			homeControoler.MainButtonShow ();
			button [2].SetActive (false);
			break;
		case	11:
			homeControoler.homePanel.SetActive (true);
			this.gameObject.SetActive (false);
			homeControoler.MainButtonShow ();
			button [2].SetActive (false);
			break;
		case	12:
			GlobalParam.WindowOpenFlg = false;
			ShowText (1);
			button [2].SetActive (false);
			break;
		}
	}

	/// <summary>
	/// Case 0 announces a level-up; the English text names the unit at param1. Case 1 asks whether
	/// there is anything else and re-enables the unit list close button. Any other number keeps the
	/// text but still restarts the typing.
	/// </summary>
	public void ShowText (int num)
	{
		messegeTextLabel.GetComponent<TypewriterEffect> ().Finish ();
		switch (num) {
		case	0:
			if (GlobalParam.langage == 0) {
				messegeTextLabel.text = "レベルアップしました！";
			} else {
				messegeTextLabel.text = UnitData.UnitNameEn [param1] + " level increased!";
			}
			break;
		case	1:
			homeControoler.unitListCloseButton.SetActive (true);
			if (GlobalParam.langage == 0) {
				messegeTextLabel.text = "ほかになにかありますか？";
			} else {
				messegeTextLabel.text = "Will that be all for now?";
			}
			break;
		}
		messegeTextLabel.GetComponent<TypewriterEffect> ().ResetToBeginning ();
	}
}
