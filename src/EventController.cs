/*
 * Plays a scripted story scene one text at a time. Start reads the row for
 * GlobalParam.storyMissonID in EventData.eventCntorrolData to pick the first text index, the index
 * where the scene ends, the background and whether a battle follows. In Update, a click moves
 * nextNum forward through Clock. On the next frame CheckEvent runs the special actions listed for
 * that index in EventData.exEventNum, and TalkEffect then shows the line in a speech bubble. While
 * effectFlg is set, timed effects scheduled with Invoke run and input is blocked. EventEnd saves
 * progress and loads the Battle or Home scene.
 */
using UnityEngine;

public class EventController : MonoBehaviour {

	public UILabel[] text;									//テキストエリアコンポーネント
	public GameObject[] chara;								//立ち絵出現位置座標
	public GameObject soundButton;							//ゲームオブジェクト
	public GameObject skipButton;							//同上
	private AudioListener lisner;							//カメラのリスナーコンポーネント
	public SoundController soundControoler;					//サウンドメインコントロールのスクリプトを持つオブジェクト
	public GameObject socialWindow;							//ゲームオブジェクト
	private float seanTime = 0.3f;							//スキップ開始時間（画面を押してからこの時間後にスキップ開始）
	private float seanAddTime;								//同上経過時間
	private bool clickFlg;									//クリックしたかどうかのフラグ
	private bool waitFlg;									//クリックの制御用フラグ
	private int nextNum;									//次のイベント番号
	private int NowNum;										//現在のイベント番号
	private int eventEndTextNum;							//イベント終了時処理を行うための制御用番号
	private bool goBattleFlg;								//戦闘を続けるかどうかのフラグ
	private bool endingFlg;									//エンディング移行フラグ
	private bool eventEndFlg;								//イベント終了フラグ
	public MeshRenderer[] BGRendarer;						//背景コンポーネント
	public MeshRenderer[] GrandRendarer;					//地面コンポーネント
	public GameObject homeObj;								//ゲームオブジェクト
	public GameObject battleObj;							//同上
	private float stanbyTime = 1;							//スキップ開始時間（次のイベントが開始してからこの時間後にスキップ開始）
	private bool stanbyFlg;									//スキップ開始フラグ
	private float stanbyAddTime;							//同上経過時間
	private bool textFinishFlg;								//テキストが終わったかどうかのフラグ
	private bool moveFlg;									//移動イベントかどうか
	/// <summary>
	/// Index into EventData.exEventNum where the next CheckEvent scan starts.
	/// </summary>
	private int contenueCount;								//次のイベントが同じイベント番号かを識別するためのやつ
	public AudioSource audio;								//サウンドコンポーネント
	/// <summary>
	/// Slot 0 and slot 1 hold the models spawned at chara[0] and chara[1].
	/// </summary>
	private GameObject[] instanceObj = new GameObject[2];	//足生成オブジェクト
	public GameObject flashEff;								//エフェクトオブジェクト
	public GameObject flashSlowEff;							//同上
	public GameObject blackEff;								//同上
	private bool effectFlg;									//エフェクト処理中かどうか
	public GameObject holyLight;							//ホーリーライトオブジェクト
	public GameObject blackFade;							//フェードオブジェクト
	public GameObject SkipButtonObj;						//ゲームオブジェクト
	public Color[] color;									//色データ
	private bool shakeFlg;									//画面揺らすかどうか判定するフラグ
	private float shakeTime;								//画面揺らす時間
	private float angel;									//画面揺らす時に使う
	private bool noChangeFlg;								//スケールを変化させているかどうかのフラグ
	private bool HideEffFlg;								//ドラゴンを倒すイベント用
	private bool farstTextFlg;								//テキスト制御用のフラグ
	public GameObject[] textWindow;							//吹き出しのオブジェクトを格納
	private bool flashEffReversFlg;							//ドラゴンを呼び出すイベント用
	private bool flashSlowEffReversFlg;						//同上
	/// <summary>
	/// Starts at -1 so that the first NowNum never matches it.
	/// </summary>
	private int finishedTextNum = -1;						//テキスト制御用のフラグ

	void Start(){
		Time.timeScale = 1;										//テストプレイ用にタイムスケールを1に初期化
		blackFade.SetActive(true);								//フェードをオン
		if(GlobalParam.storyMissonID != 0){						//チュートリアルイベントじゃなければフェード再生
			blackFade.GetComponent<TweenAlpha>().PlayForward();
		}
		// Column 0 is the first text index. nextNum stays non-zero so the first stanby pass in
		// Update runs CheckEvent and TalkEffect for it.
		nextNum = EventData.eventCntorrolData[GlobalParam.storyMissonID,0];//次のイベント番号
		NowNum = nextNum;													//現在のイベント番号
		// For the last mission row, the scene ends at the length of the text table. Otherwise it
		// ends at the next row's first index: with rows starting at 40 and 55, texts 40 to 54 play
		// and reaching 55 ends the scene.
		if(GlobalParam.storyMissonID >= EventData.eventCntorrolData.GetLength(0) -1){	//最終ID
			if (GlobalParam.langage == 0) {												//イベント終了処理を行うための設定
				eventEndTextNum = EventData.eventTextJp.GetLength (0);
			} else {
				eventEndTextNum = EventData.eventTextEn.GetLength(0);
			}
		}else{
			eventEndTextNum = EventData.eventCntorrolData[GlobalParam.storyMissonID + 1,0];
		}
		                            																//背景を設定
		if(EventData.eventCntorrolData[GlobalParam.storyMissonID,3] < 0){
			homeObj.SetActive(true);
			battleObj.SetActive(false);
			Material bg = Resources.Load("Material/Event_BG_" + (EventData.eventCntorrolData[GlobalParam.storyMissonID,3] * -1).ToString()) as Material;
			homeObj.GetComponent<MeshRenderer>().material = bg;
		}else{
			battleObj.SetActive(true);
			homeObj.SetActive(false);
			Material bg = Resources.Load("Material/BG_" + EventData.eventCntorrolData[GlobalParam.storyMissonID,3].ToString()) as Material;
			Material grand = Resources.Load("Material/Grand_" + EventData.eventCntorrolData[GlobalParam.storyMissonID,3].ToString()) as Material;
			for(int i = 0; i < BGRendarer.Length; i++){
				BGRendarer[i].material = bg;
			}
			for(int i = 0; i < GrandRendarer.Length; i++){
				GrandRendarer[i].material = grand;
			}
		}
		// Column 1 equal to 0 means a battle follows, using the area from column 2 and the mission
		// from column 5. Mission 19 gets fixed values. SeanChangeMain reads goBattleFlg.
		if(EventData.eventCntorrolData[GlobalParam.storyMissonID,1] == 0){						//戦闘の挿入があるかどうか
			goBattleFlg = true;
			GlobalParam.areaID = EventData.eventCntorrolData[GlobalParam.storyMissonID,2];
			GlobalParam.MissionID = EventData.eventCntorrolData[GlobalParam.storyMissonID,5];
		}else if(GlobalParam.storyMissonID == 19){								//ドラゴン対人間イベントのId
			goBattleFlg = true;
			GlobalParam.areaID = 10;
			GlobalParam.MissionID = 39;
		}else{
			goBattleFlg = false;
		}
	}

	void Update(){
		// While effectFlg is set, clicks, advancing and the back key are ignored. The shake, hide
		// and move steps below still run every frame.
		if(!effectFlg){																	
			// Each click resets seanAddTime to 0, so the next click counts only after another 0.3
			// s.
			if(seanAddTime >= seanTime){
				if(Input.GetMouseButtonDown(0)){										//クリック検知
					// clickFlg is true only after TextFinishOnFlgDo. Until then a click just
					// completes the typing of the current bubble.
					if(clickFlg){														//終わってたら次のテキストへ
						Clock();
						textFinishFlg = false;
					}else{																//終わってなかったらテキスト終わらせる
						text[int.Parse(EventData.eventTextJp[NowNum,1])].GetComponent<TypewriterEffect>().Finish();
						clickFlg = false;
					}
					seanAddTime = 0;
				}
			}else{
				seanAddTime += Time.deltaTime;
			}
			// For the first second stanbyFlg is false and the else branch shows the first text.
			// After that, a non-zero nextNum set by Clock is handled once.
			if(stanbyFlg){																//スキップ開始フラグ
				if(nextNum != 0 && !eventEndFlg){										//次のイベントがあるかどうか
					// eventEndFlg stops any further advancing and makes Clock and SkipButton do
					// nothing.
					if(nextNum >= eventEndTextNum){										//イベントが終わっていれば
						if(GlobalParam.storyMissonID == EventData.eventCntorrolData.GetLength(0) -1){//最終IDかどうか
							socialWindow.SetActive(true);								//FBのUI呼び出し
							eventEndFlg = true;
						}else{															//最終じゃなければ終了処理
							Invoke ("EventEnd", 1f);
							eventEndFlg = true;
						}
					}else{
						bool eventFlg = CheckEvent();									//現在のイベント番号が何かの制御を行うことになっているかチェック
						if(eventFlg){
							TalkEffect(int.Parse(EventData.eventTextJp[nextNum,1]));	
						}
						// NowNum is updated only after TalkEffect, which reads its text through
						// nextNum. Setting nextNum to 0 keeps this branch from running again until
						// the next click.
						NowNum = nextNum;												//現在のIDを更新
						nextNum = 0;													//次のIDを初期化
					}
				}
			}else{																		//時間内にスキップしたかチェック
				stanbyAddTime += Time.deltaTime;
				// NowNum already equals nextNum from Start, so only nextNum is cleared here.
				if(stanbyAddTime > stanbyTime){											//スキップ開始フラグの経過時間を処理
					stanbyFlg = true;
					bool eventFlg = CheckEvent();
					if(eventFlg){
						TalkEffect(int.Parse(EventData.eventTextJp[nextNum,1]));	
					}
					nextNum = 0;
				}
			}
			// On Android the back key, read as Escape, quits the application.
			if(Application.platform == RuntimePlatform.Android){						//スマホ用
				if(Input.GetKey(KeyCode.Escape))
				{
					Application.Quit();
				}
			}
		}
		if(shakeFlg){																	//スクリーンが揺れるかどうか
			Shake ();
		}
		if(HideEffFlg){																	//ドラゴンを隠す用
			HideEff();
		}
		if(moveFlg){																	//キャラクタが移動するかどうか
			Charamove();
		}
	}

	/// <summary>
	/// Runs every exEventNum row whose column 0 equals nextNum. Column 1 picks the action and
	/// columns 2 and 4 are its parameters. A value of 1 in column 3 makes this return false, so
	/// Update skips TalkEffect.
	/// </summary>
	private bool CheckEvent(){															//現在のイベント番号が何かの制御を行うことになっているかチェック
		bool returnFlg = true;
		for(int i = contenueCount; i < EventData.exEventNum.GetLength(0);i++){			//contenueCountを使って重複する数値を回避するためのループ
			if(EventData.exEventNum[i,0] == nextNum){
				if(EventData.exEventNum[i,3] == 1){										//テキストを表示させない設定を確認
					returnFlg = false;
				}
				switch (EventData.exEventNum[i,1]) {									//イベントのタイプを取得し制御する
				// Spawns a unit model in the slot given by column 4.
				case 0:
					ShowSprite(i, EventData.exEventNum[i,4]);
					break;
				case 1:
					if (EventData.exEventNum [i, 2] == 0) {
						Invoke ("HideChara0", 0.5f);
					} else {
						Invoke ("HideChara1", 0.5f);
					}
					break;
				case 2:
					blackFade.GetComponent<TweenAlpha> ().PlayReverse ();
					break;
				case 3:
					blackFade.GetComponent<TweenAlpha> ().PlayForward ();
					break;
				// Blocks input for as many seconds as column 2 gives.
				case 4:
					Invoke ("EffectFlgDown", EventData.exEventNum [i, 2]);
					effectFlg = true;
					break;
				case 5:
					ShowSlowFlash ();
					HideEffFlg = true;
					break;
				// Plays Attack or Skill on the model in slot column 4. After 1.25 s, EndAnimation
				// returns to Idle the slot named by the current text's column 1 and clears
				// effectFlg.
				case 6:
					switch (EventData.exEventNum [i, 2]) {
					case 0:
						instanceObj [EventData.exEventNum [i, 4]].GetComponent<Animator> ().Play ("Attack");
						Invoke ("SEPlay", 0.25f);
						break;
					case 1:
						instanceObj [EventData.exEventNum [i, 4]].GetComponent<Animator> ().Play ("Skill");
						break;
					}
					Invoke ("EndAnimation", 1.25f);
					effectFlg = true;
					break;
				case 7:
					ShowDogon (EventData.exEventNum [i, 2]);
					break;
				case 8:
					HideDragon ();
					break;
				// Shakes from 0.2 s to 0.4 s after the action.
				case 9:
					Invoke ("ShakeFlgOn", 0.2f);
					Invoke ("ShakeFlgDown", 0.4f);
					break;
				case 10:
					ShowFlash ();
					Invoke ("ShowFlash", 0.5f);
					Invoke ("ShowFlash", 1.25f);
					shakeFlg = true;
					break;
				case 11:
					text[EventData.exEventNum [i, 2]].GetComponent<TypewriterEffect>().charsPerSecond = EventData.exEventNum [i, 4];
					effectFlg = true;
					Invoke ("EffectFlgDown", 3f);
					break;
				// Mirrors and enlarges the slot 1 model and hides all bubbles. Charamove then
				// walks both models until slot 0 reaches x 10.
				case 12:
					instanceObj[1].transform.localScale = new Vector3(-4,4,-4);
					moveFlg = true;
					effectFlg = true;
					for(int j = 0; j < textWindow.Length; j++){
						textWindow[j].SetActive(false);
					}
					break;
				case 13:
					soundControoler.CallBGMChange(EventData.exEventNum[i,2]);
					break;
				}
				// When the following row has another index, the row number is kept in
				// contenueCount and the scan stops. For example, with rows 3 and 4 at index 12 and
				// row 5 at index 20, row 4 sets contenueCount to 4 and the next search begins
				// there. At the table's last row the loop just ends and contenueCount keeps its
				// value.
				if(i + 1 < EventData.exEventNum.GetLength(0) && EventData.exEventNum[i + 1,0] != nextNum){
					contenueCount = i;
					break;
				}
			}
		}
		return returnFlg;
	}

	private void SEPlay(){
		soundControoler.SoundPlay(22);
	}

	private void HolyLightOn(){
		holyLight.SetActive(true);
	}
	private void HideChara0(){
		instanceObj[0].SetActive(false);
	}
	private void HideChara1(){
		instanceObj[1].SetActive(false);
	}

	/// <summary>
	/// Copies NextEventID into CurrentEvent, resets NextEventID to 0 and saves. It then shows the
	/// black effect and changes scene 1.25 s later.
	/// </summary>
	public void EventEnd(){
		int nowID;
		nowID = PlayerPrefs.GetInt("NextEventID");
		PlayerPrefs.SetInt("CurrentEvent",nowID);
		PlayerPrefs.SetInt("NextEventID",0);
		GlobalParam.storyMissonID = -1;
		PlayerPrefs.Save();
		blackEff.SetActive(true);
		Invoke("SeanChangeMain",1.25f);
	}

	private void SeanChangeMain(){
		if(goBattleFlg){
			Application.LoadLevel("Battle");
		}else{
			Application.LoadLevel("Home");
		}
	}
	private void SeanChangeEnding(){
		GlobalParam.nextStep = GlobalParam.STEP.TITLE;
		Application.LoadLevel("EndingEvent");
	}

	/// <summary>
	/// Also cancels a pending TextFinishOnFlgDo so that it cannot re-arm clickFlg for the new text.
	/// </summary>
	private void Clock(){																//次のイベント番号に進む
		if(!eventEndFlg && clickFlg){
			nextNum = NowNum + 1;
			clickFlg = false;
			CancelInvoke("TextFinishOnFlgDo");
			soundControoler.SoundPlay(8);
		}													
	}

	/// <summary>
	/// eventEndFlg keeps Update from scheduling a second EventEnd after the skip.
	/// </summary>
	public void SkipButton(){															//スキップボタンを押されたときの処理（押したらすぐイベント終了）
		if(!eventEndFlg){
			EventEnd();
			eventEndFlg = true;	
			soundControoler.SoundPlay(0);
		}
	}

	/// <summary>
	/// Replaces the model in slot side. Column 2 of the row picks a UnitDatas row, and that row's
	/// column 0 is padded to three digits, so 7 loads Event/ch007. The left model is mirrored on x,
	/// and scaling by 4 gives (-4,4,-4) or (4,4,-4).
	/// </summary>
	private void ShowSprite(int exEventNum,int side){
		if(instanceObj[side] != null){
			Destroy(instanceObj[side]);
		}
		GameObject charaObj = Resources.Load ("Event/ch" + UnitData.UnitDatas [EventData.exEventNum [exEventNum, 2], 0].ToString ("D3")) as GameObject;
		instanceObj [side] = Instantiate (charaObj, chara [side].transform.position, chara[side].transform.rotation) as GameObject;
		if(side == 0){
			instanceObj[side].transform.localScale = new Vector3(-1,1,-1);
		}else{
			instanceObj[side].transform.localScale = new Vector3(1,1,-1);
		}
		instanceObj[side].GetComponent<Animator>().Play("Idle");
		instanceObj[side].transform.localScale *= 4;
		instanceObj[side].GetComponentInChildren<SkinnedMeshRenderer>().gameObject.layer = LayerMask.NameToLayer("Player");
	}

	/// <summary>
	/// The model starts squeezed to an x scale of ±0.1. For mission 19, Shake widens slot 1 by 0.02
	/// per frame while effectFlg is set, stopping at 4, which takes about 195 frames from 0.1.
	/// effectFlg is cleared after 7.5 s.
	/// </summary>
	private void ShowDogon(int side){
		if(instanceObj[side] != null){
			Destroy(instanceObj[side]);
		}
		GameObject charaObj = Resources.Load ("Event/ch111") as GameObject;
		instanceObj [side] = Instantiate (charaObj, chara [side].transform.position, chara[side].transform.rotation) as GameObject;
		if(side == 0){
			instanceObj[side].transform.localScale = new Vector3(-0.1f,2,-1);
		}else{
			instanceObj[side].transform.localScale = new Vector3(0.1f,2,-1);
		}
		instanceObj[side].GetComponent<Animator>().Play("Idle");
		instanceObj[side].GetComponentInChildren<SkinnedMeshRenderer>().gameObject.layer = LayerMask.NameToLayer("Player");
		shakeFlg = true;
		effectFlg = true;
		ShowSlowFlash();
		soundControoler.SoundPlay(24);
		Invoke ("EffectFlgDown", 7.5f);
	}

	/// <summary>
	/// Disabling the Animator freezes the slot 1 pose while the flashes play.
	/// </summary>
	private void HideDragon(){
		soundControoler.SoundPlay(26);
		ShowFlash();
		Invoke ("ShowFlash", 0.5f);
		Invoke ("ShowFlash", 1.25f);
		Invoke ("ShowFlash", 2.5f);
		Invoke ("ShowSlowFlash", 3.5f);
		instanceObj[1].GetComponent<Animator>().enabled = false;
		shakeFlg = true;
		effectFlg = true;
	}

	/// <summary>
	/// angel grows one radian per frame, and the slot 1 model moves along x by -0.1 times its
	/// cosine. For mission 20, x scale drops and y rises by 0.01 per frame: from 4 it takes 400
	/// frames to reach 0. The model is then hidden, effectFlg is cleared after 1 s, and noChangeFlg
	/// stops this from running again.
	/// </summary>
	private void Shake(){
		shakeTime += Time.deltaTime;
		angel += 1;
		float add = Mathf.Cos(angel);
		instanceObj [1].transform.position = new Vector3 (instanceObj [1].transform.position.x + add * -1 * 0.1f,instanceObj [1].transform.position.y,instanceObj [1].transform.position.z);
		if(GlobalParam.storyMissonID == 19 && effectFlg){
			instanceObj[1].transform.localScale = new Vector3(instanceObj[1].transform.localScale.x + 0.02f,instanceObj[1].transform.localScale.y + 0.02f,instanceObj[1].transform.localScale.z);
			if(instanceObj[1].transform.localScale.x >= 4){
				ShakeFlgDown();
			}
		}else if(GlobalParam.storyMissonID == 20 && !noChangeFlg){
			instanceObj[1].transform.localScale = new Vector3(instanceObj[1].transform.localScale.x - 0.01f,instanceObj[1].transform.localScale.y + 0.01f,instanceObj[1].transform.localScale.z);
			if(instanceObj[1].transform.localScale.x <= 0){
				ShakeFlgDown();
				instanceObj[1].SetActive(false);
				noChangeFlg = true;
				Invoke ("EffectFlgDown", 1f);
			}
		}
	}

	/// <summary>
	/// Each frame narrows the slot 1 model by 0.02 on x and raises y, so from x 4 it hides after
	/// 200 frames.
	/// </summary>
	private void HideEff(){
		instanceObj[1].transform.localScale = new Vector3(instanceObj[1].transform.localScale.x - 0.02f,instanceObj[1].transform.localScale.y + 0.02f,instanceObj[1].transform.localScale.z);
		if(instanceObj[1].transform.localScale.x <= 0){
			HideEffFlg = false;
			instanceObj[1].SetActive(false);
		}
	}

	private void ShowFlash(){
		flashEff.SetActive(true);
		flashEff.GetComponent<TweenAlpha>().PlayForward();
		soundControoler.SoundPlay(23);
	}

	private void ShowSlowFlash(){
		flashSlowEff.SetActive(true);
		soundControoler.SoundPlay(25);
	}

	/// <summary>
	/// The first call only sets farstTextFlg. Later calls complete the typing of the current
	/// bubble.
	/// </summary>
	public void TextFinish(){															//テキスト終わらせる処理
		if(farstTextFlg){
			if (GlobalParam.langage == 0) {
				text [int.Parse (EventData.eventTextJp [NowNum, 1])].gameObject.GetComponent<TypewriterEffect>().Finish();
			} else {
				text [int.Parse (EventData.eventTextEn [NowNum, 1])].gameObject.GetComponent<TypewriterEffect>().Finish();
			}
		}else{
			farstTextFlg = true;
		}
	}

	public void TextFinishOnFlg(){														//テキストがすべて終わった時にクリックを行えるようにするためのフラグ
		// Ignored while a click is already armed, an unlock is pending or the scene has ended.
		if(!clickFlg && !textFinishFlg && !eventEndFlg){
			CancelInvoke("TextFinishOnFlgDo");
			// finishedTextNum remembers the text already handled, so the 0.3 s unlock is scheduled
			// once per text.
			if(finishedTextNum != NowNum){
				Invoke ("TextFinishOnFlgDo", 0.3f);										//テキスト終わったあと少し経ってからクリックしないと0.3秒前にクリックされていた場合クリックできることになってしまう
				textFinishFlg = true;												
			}
			finishedTextNum = NowNum;
		}
	}

	public void TextFinishOnFlgDo(){
		clickFlg = true;
		textFinishFlg = false;
	}

	/// <summary>
	/// side selects both the UILabel and its bubble, and only that bubble is shown. The first use
	/// enables the typewriter; later uses finish the earlier text before it is replaced. The text
	/// is read at nextNum, so Update calls this before updating NowNum.
	/// </summary>
	private void TalkEffect(int side){													//テキストを動かす処理
		if(text[side].GetComponent<TypewriterEffect>().enabled == false){
			text[side].GetComponent<TypewriterEffect>().enabled = true;
		}
		else{
			text[side].gameObject.GetComponent<TypewriterEffect>().Finish();
		}
		for(int i = 0; i < textWindow.Length;i++){
			if (side == i) {
				textWindow [i].SetActive (true);
			} else {
				textWindow [i].SetActive (false);
			}
		}
		if (GlobalParam.langage == 0) {
			text [side].text = EventData.eventTextJp [nextNum, 0];
		} else {
			text [side].text = EventData.eventTextEn [nextNum, 0];
		}
		text[side].GetComponent<TypewriterEffect>().ResetToBeginning();
	}

	/// <summary>
	/// The first call fades the flash back out. Calls after that clear effectFlg, since
	/// flashEffReversFlg is never reset.
	/// </summary>
	public void EndFlashEffect(){
		if(flashEffReversFlg){
			effectFlg = false;
		}else{
			flashEffReversFlg = true;
			flashEff.GetComponent<TweenAlpha>().PlayReverse();
		}
	}

	/// <summary>
	/// Works like EndFlashEffect, for the slow flash.
	/// </summary>
	public void EndFlashSlowEffect(){
		if(flashSlowEffReversFlg){
			effectFlg = false;
		}else{
			flashSlowEffReversFlg = true;
			flashSlowEff.GetComponent<TweenAlpha>().PlayReverse();
		}
	}

	public void EffectFlgDown(){
		effectFlg = false;
	}

	private void EndAnimation(){
		instanceObj[int.Parse (EventData.eventTextJp [NowNum, 1])].GetComponent<Animator>().Play("Idle");
		EffectFlgDown();
	}

	private void ShakeFlgOn(){
		shakeFlg = true;
	}
	
	private void ShakeFlgDown(){
		shakeFlg = false;
	}

	/// <summary>
	/// Translate uses local space, so each model moves 0.1 per frame along its own x axis. Both are
	/// destroyed once slot 0's world x reaches 10.
	/// </summary>
	private void Charamove(){
		instanceObj [0].transform.Translate(0.1f,0,0);
		instanceObj [1].transform.Translate(0.1f,0,0);
		if(instanceObj[0].transform.position.x >= 10){
			moveFlg = false;
			effectFlg = false;
			Destroy(instanceObj[0]);
			Destroy (instanceObj[1]);
		}
	}
}
