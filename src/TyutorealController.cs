/*
 * Runs a scripted tutorial dialogue. StartTyutoreal picks this tutorial's text range from
 * TyutorealData. Update then waits out a start delay, shows each line through a typewriter label,
 * and advances on click once the line has finished typing. Before a line shows, CheckEvent fires
 * every exEventNum row keyed to that line, such as spawns, fades, flashes, shakes and input locks.
 * effectFlg blocks clicks and line changes while an effect runs and is cleared by timed Invoke
 * calls or tween callbacks. Reaching the range end or pressing skip hides the panel and applies
 * per-tutorial follow-ups, mostly saving progress to PlayerPrefs.
 */
using UnityEngine;

public class TyutorealController : MonoBehaviour {
	public UILabel[] text;
	public GameObject[] chara;
	public GameObject soundButton;
	public GameObject charaCamera;
	private AudioListener lisner;
	public SoundController soundControoler;
	public GameObject[] tyutorealHand_Unit;
	/// <summary>
	/// Click cooldown counter that grows 0.01 per frame, not per second, so seanTime 0.1 means 10
	/// frames between accepted clicks.
	/// </summary>
	private float seanAddTime;
	/// <summary>
	/// True once the current line has finished typing and its short delay has passed; a click then
	/// advances instead of completing the text.
	/// </summary>
	private bool clickFlg;
	private bool waitFlg;
	/// <summary>
	/// Text index waiting to be shown; 0 means nothing is pending, which is why the line-change
	/// check skips 0.
	/// </summary>
	private int nextNum;
	/// <summary>
	/// Index of the line on screen; clicks advance to NowNum + 1.
	/// </summary>
	private int NowNum;
	/// <summary>
	/// Exclusive end of this tutorial's text range; reaching it ends the tutorial.
	/// </summary>
	private int eventEndTextNum;
	private bool eventEndFlg;
	private int tyutorealID;
	public GameObject tyutrealPanel;
	public ADController adControoler;
	/// <summary>
	/// Stays false during the opening delay of stanbyTime, counted in the same 0.01-per-frame
	/// steps, so about 100 frames.
	/// </summary>
	private bool stanbyFlg;
	private float stanbyAddTime;
	private bool textFinishFlg;
	private bool moveFlg;
	/// <summary>
	/// Row of exEventNum where CheckEvent resumes scanning, so earlier rows are not checked again.
	/// </summary>
	private int contenueCount;
	public AudioSource audio;
	public GameObject flashEff;
	public GameObject flashSlowEff;
	public GameObject blackEff;
	/// <summary>
	/// While true, Update ignores clicks and line changes; the per-frame shake, squash and move
	/// animations keep running.
	/// </summary>
	private bool effectFlg;
	private float seanTime = 0.1f;
	private float stanbyTime = 1.0f;
	public GameObject[] tyutorealHand;
	/// <summary>
	/// Spawned characters in slot 0 and slot 1, filled by ShowSprite; several effects act on slot 1
	/// only.
	/// </summary>
	private GameObject[] instanceObj = new GameObject[2];
	public GameObject holyLight;
	public GameObject blackFade;
	public BattleControoler battleControoler;
	public GameObject SkipButtonObj;
	public Color[] color;
	private bool shakeFlg;
	private float shakeTime;
	/// <summary>
	/// Shake phase in radians, stepped by 1 each frame.
	/// </summary>
	private float angel;
	private bool HideEffFlg;
	/// <summary>
	/// Makes TextFinish ignore its first call.
	/// </summary>
	private bool farstTextFlg;
	private bool TextFinishCallFlg;
	private float TextFinishCallAddTime;
	/// <summary>
	/// Delay in the same 0.01-per-frame steps, so 15 frames, from text completion to clicks being
	/// accepted.
	/// </summary>
	private float TextFinishCallTime = 0.15f;
	private int finishedTextNum = -1;
	public GameObject[] textWindow;
	private bool flashEffReversFlg;
	private bool flashSlowEffReversFlg;

	/// <summary>
	/// Must run before Update does anything, since it sets GlobalParam.tyutorealFlg; it also resets
	/// the per-run flags.
	/// </summary>
	public void StartTyutoreal(){
		if (charaCamera != null) {
			charaCamera.SetActive (true);
		}
		tyutorealID = GlobalParam.tyutorealID;
		// Column 0 of the control table holds each tutorial's first text index.
		nextNum = TyutorealData.eventCntorrolData [tyutorealID, 0];
		NowNum = nextNum;
		//最終チュートリアルエラー防止
		if (tyutorealID >= TyutorealData.eventCntorrolData.GetLength (0) - 1) {
			// The last tutorial runs to the end of the text table for the current language.
			if (GlobalParam.langage == 0) {
				eventEndTextNum = TyutorealData.eventTextJp.GetLength (0);
			} else {
				eventEndTextNum = TyutorealData.eventTextEn.GetLength (0);
			}
		} else {
			eventEndTextNum = TyutorealData.eventCntorrolData [tyutorealID + 1, 0];
		}
		stanbyFlg = false;
		textFinishFlg = false;
		clickFlg = false;
		eventEndFlg = false;
		GlobalParam.tyutorealFlg = true;
		
		//Bキャラ用調整
		if(tyutorealID == 7){
			tyutorealHand[6].SetActive(false);
		}

	}
	
	void Update () {
		if (GlobalParam.tyutorealFlg) {
			if(!effectFlg){
				//クリック操作
				if (seanAddTime >= seanTime) {
					if (Input.GetMouseButtonDown(0)) {
						Debug.Log("Get Click");
						// A finished line advances; an unfinished one is completed at once by the
						// click.
						if(clickFlg){
							Clock ();
							textFinishFlg = false;
						}else{
							// Only text[0] is completed here, the same label TalkEffect always
							// writes to.
							text[0].GetComponent<TypewriterEffect>().Finish();
							clickFlg = false;
						}
						seanAddTime = 0.0f;
					}
				} else {
					seanAddTime += 0.01f;
				}
				//台詞チェンジ
				if(stanbyFlg){
					// A pending index queued by Clock either lies past the range, which ends the
					// tutorial once, or is shown after its events fire.
					if(nextNum != 0 && !eventEndFlg){
						if(nextNum >= eventEndTextNum){
							EventEnd();
							eventEndFlg = true;
						}else{
							bool eventFlg = CheckEvent();
							if(eventFlg){
								// Column 1 of the Japanese table is parsed for both languages; a
								// suppressing event row skips showing the line.
								TalkEffect(int.Parse(TyutorealData.eventTextJp[nextNum,1]));
							}
							NowNum = nextNum;
							nextNum = 0;
						}
					}
				}else{
					// First line: once the delay passes, the index set in StartTyutoreal is shown
					// directly, and NowNum already equals it.
					stanbyAddTime += 0.01f;
					if(stanbyAddTime > stanbyTime){
						stanbyFlg = true;
						bool eventFlg = CheckEvent();
						if(eventFlg){
							TalkEffect(int.Parse(TyutorealData.eventTextJp[nextNum,1]));
						}
						nextNum = 0;
					}
				}
				
				// On Android the back key quits the app even mid-tutorial.
				if(Application.platform == RuntimePlatform.Android) {
					if(Input.GetKey(KeyCode.Escape)) {
						Application.Quit(); // 終了
					}
				}
			}

			//振動
			if (shakeFlg) {
				Shake ();
			}
			if (HideEffFlg) {
				HideEff ();
			}
			if (moveFlg) {
				Charamove ();
			}
			// Counts down the delay armed by TextFinishOnFlg before clicks may advance.
			if (TextFinishCallFlg) {
				TextFinishCallAddTime += 0.01f;
				if (TextFinishCallAddTime > TextFinishCallTime) {
					TextFinishCallFlg = false;
					TextFinishOnFlgDo ();
				}
			}
			
		}
	}

	/// <summary>
	/// Fires every exEventNum row whose column 0 equals nextNum, reading column 1 as event type,
	/// columns 2 and 4 as parameters and column 3 as a text-suppress flag; returns false if any
	/// fired row suppresses the line.
	/// </summary>
	private bool CheckEvent(){
		bool CallTextFlg = true;
		
		// Rows for one line must be contiguous: scanning stops after the last row of a matching
		// run and records that row as the next start.
		for (int i = contenueCount; i < TyutorealData.exEventNum.GetLength (0); i++) {
			if(TyutorealData.exEventNum[i,0] == nextNum){
				//テキスト抑制
				if(TyutorealData.exEventNum[i,3] == 1){
					CallTextFlg = false;
				}
				//出すイベント単一化
				switch(TyutorealData.exEventNum[i,1]){
				case 0:
					// Event 0 spawns the unit from column 2 into the slot given in column 4.
					ShowSprite(i, TyutorealData.exEventNum[i,4]);
					break;
				case 1:
					if(TyutorealData.exEventNum[i,2] == 0){
						Invoke ("HideChara0", 0.5f);
					}else{
						Invoke ("HideChara1", 0.5f);
					}
					break;
				case 2:
					blackFade.GetComponent<TweenAlpha>().PlayReverse();
					break;
				case 3:
					blackFade.GetComponent<TweenAlpha>().PlayForward();
					break;
				case 4:
					// Event 4 locks input for the number of seconds in column 2.
					Invoke ("EffectFlgDown", TyutorealData.exEventNum[i,2]);
					effectFlg = true;
					break;
				case 5:
					ShowSlowFlash();
					HideEffFlg = true;
					break;
				case 6:
					switch(TyutorealData.exEventNum[i,2]){
						case 0:
							// Event 6 plays Attack or Skill, chosen by column 2, on the slot in
							// column 4; EndAnimation returns to Idle after 1.25 s.
							instanceObj[TyutorealData.exEventNum[i,4]].GetComponent<Animator>().Play("Attack");
							break;
						case 1:
							instanceObj[TyutorealData.exEventNum[i,4]].GetComponent<Animator>().Play("Skill");
							break;
					}
					Invoke ("EndAnimation", 1.25f);
					effectFlg = true;
					break;
				case 7:
					tyutorealHand[TyutorealData.exEventNum[i,2]].SetActive(true);
					break;
				case 8:
					break;
				case 9:
					// Event 9 shakes slot 1 from 0.2 s to 0.4 s after now.
					Invoke("ShakeFlgOn",0.2f);
					Invoke("ShakeFlgDown",0.4f);
					break;
				case 10:
					// Event 10 flashes at 0, 0.5 and 1.25 s and turns shaking on.
					ShowFlash();
					Invoke("ShowFlash",0.5f);
					Invoke("ShowFlash",1.25f);
					shakeFlg = true;
					break;
				case 11:
					// Event 11 sets the typing speed of label column 2 to column 4 characters per
					// second and locks input for 3 s.
					text [TyutorealData.exEventNum [i, 2]].GetComponent<TypewriterEffect> ().charsPerSecond = TyutorealData.exEventNum [i, 4];
					effectFlg = true;
					Invoke ("EffectFlgDown", 3.0f);
					break;
				case 12:
					// Event 12 mirrors slot 1, slides both characters off and hides every text
					// window; Charamove clears the lock.
					instanceObj [1].transform.localScale = new Vector3(-4.0f,4.0f,-4.0f);
					moveFlg = true;
					effectFlg = true;
					for(int TWcount = 0; TWcount < textWindow.Length ; TWcount++){
						textWindow[TWcount].SetActive(false);
					}
					break;
				}
				//次イベント取得
				if(i+1 < TyutorealData.exEventNum.GetLength(0) && TyutorealData.exEventNum[i+1,0] != nextNum){
					contenueCount = i;
					break;
				}
			}
		}
		return CallTextFlg;
	}

	private void HolyLightOn(){
		holyLight.SetActive (true);
	}

	private void HideChara0(){
		instanceObj[0].SetActive(false);
	}
	private void HideChara1(){
		instanceObj[1].SetActive(false);
	}
	public void EventEnd(){
		SeanChangeMain ();
		if (charaCamera != null) {
			charaCamera.SetActive (false);
		}
	}
	
	/// <summary>
	/// Ends the tutorial state and runs the follow-up for tyutorealID; most cases store tyutorealID
	/// + 1 as training progress, and some show a guide hand or battle text.
	/// </summary>
	private void SeanChangeMain(){
		GlobalParam.tyutorealFlg = false;
		tyutrealPanel.SetActive (false);
		// Only slot 0 is destroyed here; slot 1 stays in the scene.
		Destroy (instanceObj[0]);
		switch (tyutorealID) {
			//Aキャラ(スライム)
			case 0:
				if(tyutorealHand[tyutorealID] != null){
					tyutorealHand[tyutorealID].SetActive(true);
				}
				PlayerPrefs.SetInt("TrainingTyutorealFlg", tyutorealID+1);
		break;
		//敵にTPが溜まり、ボスが使う魔法を説明
		case 1:
			PlayerPrefs.SetInt("TrainingTyutorealFlg", tyutorealID+1);
			battleControoler.battleView.GameTextShow(0);
			break;
			//バトル終了
		case 2:
			PlayerPrefs.SetInt("TrainingTyutorealFlg_Cassle", 1);
			// Restores normal game speed.
			Time.timeScale = 1.0f;
			break;
		case 3:
			GlobalParam.WindowOpenFlg = false;
			break;
			//ユニットチュートリアル
		case 4:
			PlayerPrefs.SetInt("TrainingTyutorealFlg", tyutorealID+1);
			break;
			//カーソル移動
		case 5:
			if(tyutorealHand[tyutorealID] != null){
				tyutorealHand[tyutorealID].SetActive(true);
			}
			PlayerPrefs.SetInt("TrainingTyutorealFlg", tyutorealID+1);
			break;
			//強化
		case 6:
			PlayerPrefs.SetInt("TrainingTyutorealFlg", tyutorealID+1);
			battleControoler.battleView.GameTextShow(0);
			tyutorealHand[6].SetActive(true);
			break;
			//決定
		case 7:
			PlayerPrefs.SetInt("TrainingTyutorealFlg", tyutorealID+1);
			// Shows a guide hand for each party slot holding a unit; -1 marks an empty slot.
			int[] unitData = GetState.GetStartMember(GlobalParam.playerPartyNum);
			for(int i = 0; i < unitData.Length; i++){
				if(unitData[i] != -1){
					tyutorealHand_Unit[i].SetActive(true);
				} 
			}
			break;
	        //升
		case 8:
			PlayerPrefs.SetInt("TrainingTyutorealFlg", tyutorealID+1);
			tyutorealHand[8].SetActive(false);
			break;

		//キャラクター掌握
		case 9:
			GlobalParam.WindowOpenFlg = false;
			break;
		//王城説明
		case 10:
			PlayerPrefs.SetInt("TrainingTyutorealFlg", tyutorealID+1);
			battleControoler.battleView.GameTextShow(0);
			break;
		//敵がカードを拾う
		case 11:
			PlayerPrefs.SetInt("TrainingTyutorealFlg", tyutorealID+1);
			tyutorealHand[11].SetActive(true);
			break;
		}
		
	}
	
	
	/// <summary>
	/// Sets the next step to the title and loads the EndingEvent scene.
	/// </summary>
	private void SeanChangeEnding(){
		GlobalParam.nextStep = GlobalParam.STEP.TITLE;
		Application.LoadLevel("EndingEvent");
	}
	
	
	
	/// <summary>
	/// Queues the next line only when clickFlg allows, and clears the finish delay so the next line
	/// rearms it.
	/// </summary>
	private void Clock(){
		if(!eventEndFlg && clickFlg){
			nextNum = NowNum + 1;
			clickFlg = false;
			TextFinishCallAddTime = 0;
		}
	}
	
	/// <summary>
	/// Guarded by eventEndFlg so EventEnd runs once even if Update also reaches the range end.
	/// </summary>
	public void SkipButton(){
		if(!eventEndFlg){
			EventEnd();
			eventEndFlg = true;
		}
	}
	
	
	private void ShowSprite(int exEventNum, int side){
		if(instanceObj[side] != null)Destroy(instanceObj[side]);
		// The prefab path uses the unit's id zero-padded to three digits, for example 7 gives
		// Event/ch007.
		GameObject charaObj = Resources.Load("Event/ch"+UnitData.UnitDatas[TyutorealData.exEventNum[exEventNum,2],0].ToString("D3")) as GameObject;
		instanceObj [side] = Instantiate (charaObj, chara [side].transform.position, chara [side].transform.rotation) as GameObject;
		// Base scale (1,1,-1) becomes (5,5,-5) in the Battle scene and (6,6,-6) elsewhere.
		instanceObj [side].transform.localScale = new Vector3 (1.0f, 1.0f, -1.0f);
		instanceObj [side].GetComponent<Animator> ().Play ("Idle");
		
		if (Application.loadedLevelName == "Battle") {
			// In Battle the mesh goes to the TyutorealObj layer; elsewhere it goes to Player and
			// the MeshRenderer child is hidden.
			instanceObj [side].GetComponentInChildren<SkinnedMeshRenderer> ().gameObject.layer = LayerMask.NameToLayer ("TyutorealObj");
			instanceObj [side].transform.localScale *= 5.0f;
		} else {
			instanceObj [side].GetComponentInChildren<SkinnedMeshRenderer> ().gameObject.layer = LayerMask.NameToLayer ("Player");
			instanceObj [side].GetComponentInChildren<MeshRenderer> ().gameObject.SetActive (false);
			instanceObj [side].transform.localScale *= 6.0f;
			
		}
		
		instanceObj [side].GetComponent<CharacterControoler> ().tyutorealInstanceFlg = true;


	}

	/// <summary>
	/// Jitters slot 1 sideways by -0.1 × cos(angel) each frame; the offsets accumulate but stay
	/// within a small range because the cosine sum is bounded.
	/// </summary>
	private void Shake(){
		shakeTime += Time.deltaTime;
		angel++;
		float tmpX = Mathf.Cos(angel);
		instanceObj[1].transform.position = new Vector3(instanceObj[1].transform.position.x + tmpX * -1.0f*0.1f, instanceObj[1].transform.position.y,instanceObj[1].transform.position.z);
		// Tutorial 19 grows x and y by 0.02 per frame while effectFlg is set and stops shaking
		// once x reaches 4.
		if (tyutorealID == 19 && effectFlg) {
			instanceObj [1].transform.localScale = new Vector3 (instanceObj [1].transform.localScale.x + 0.02f,
		                                                 instanceObj [1].transform.localScale.y + 0.02f,
		                                                 instanceObj [1].transform.localScale.z);
			if(instanceObj [1].transform.localScale.x >= 4){
				ShakeFlgDown();
			}
		}else if(tyutorealID == 20){
 				// Tutorial 20 squashes x by 0.01 per frame; from x 5 that takes 500 frames to
 				// reach 0 and stop.
 				instanceObj [1].transform.localScale = new Vector3 (instanceObj [1].transform.localScale.x - 0.01f,
		                                                  instanceObj [1].transform.localScale.y + 0.01f,
		                                                  instanceObj [1].transform.localScale.z);
			if (instanceObj [1].transform.localScale.x <= 0) {
				ShakeFlgDown ();
			}
		}
	}

	/// <summary>
	/// Squashes slot 1 by 0.02 in x and stretches y each frame until x reaches 0; from x 5 that
	/// takes 250 frames.
	/// </summary>
	private void HideEff(){
		instanceObj[1].transform.localScale = new Vector3(instanceObj[1].transform.localScale.x - 0.02f,
		                                        instanceObj[1].transform.localScale.y + 0.02f,
		                                        instanceObj[1].transform.localScale.z);
		if (instanceObj [1].transform.localScale.x <= 0) {
			HideEffFlg = false;
		}
	}
	
	private void ShowFlash(){
		flashEff.SetActive (true);
		flashEff.GetComponent<TweenAlpha>().Play();
	}
	private void ShowSlowFlash(){
		flashSlowEff.SetActive(true);
	}
	
	/// <summary>
	/// Ignores its first call, then completes the typewriter on the label named by column 1 of the
	/// current line.
	/// </summary>
	public void TextFinish(){
		if (farstTextFlg) {
			if (GlobalParam.langage == 0) {
				text [int.Parse (TyutorealData.eventTextJp [NowNum, 1])].gameObject.GetComponent<TypewriterEffect> ().Finish ();
			} else {
				text [int.Parse (TyutorealData.eventTextEn [NowNum, 1])].gameObject.GetComponent<TypewriterEffect> ().Finish ();
			}
		} else {
			farstTextFlg = true;
		}
	}
	
	
	/// <summary>
	/// Called when a line finishes; does nothing while a click is already allowed or the delay is
	/// armed.
	/// </summary>
	public void TextFinishOnFlg(){
		//SEが流れる対策
		if (!clickFlg && !textFinishFlg) {
			// finishedTextNum holds the last finished line index, so the delay is armed once per line.
			if(finishedTextNum != NowNum){
				TextFinishCallAddTime = 0;
				TextFinishCallFlg = true;
				textFinishFlg = true;							
			}
			finishedTextNum = NowNum;
		}
	}
	
	/// <summary>
	/// Ends the delay so clicks now advance.
	/// </summary>
	public void TextFinishOnFlgDo(){
		clickFlg = true;
		textFinishFlg = false;
	}
	
	/// <summary>
	/// Writes line nextNum to the label and restarts typing; side is overwritten with 0, so text[0]
	/// and textWindow[0] are always used and the other windows hidden.
	/// </summary>
	private void TalkEffect(int side){
		side = 0;
		if (text [side].GetComponent<TypewriterEffect> ().enabled == false) {
			text [side].GetComponent<TypewriterEffect> ().enabled = true;
		} else {
			text [side].gameObject.GetComponent<TypewriterEffect> ().Finish ();
		}
		for (int i = 0; i < textWindow.Length; i++) {
			if(side == i){
				textWindow[i].SetActive(true);
			}else{
				textWindow[i].SetActive(false);
			}
		}
		if (GlobalParam.langage == 0) {
			text [side].text = TyutorealData.eventTextJp [nextNum, 0];
		} else {
			text [side].text = TyutorealData.eventTextEn [nextNum, 0];
		}

		text [side].gameObject.GetComponent<TypewriterEffect> ().ResetToBeginning ();
	}

	/// <summary>
	/// Two steps: the first call fades the flash out and a later call clears effectFlg; the flag is
	/// never reset, so after the first cycle each call just clears effectFlg.
	/// </summary>
	public void EndFlashEffect(){
		if (flashEffReversFlg) {
			effectFlg = false;
		} else {
			flashEffReversFlg = true;
			flashEff.GetComponent<TweenAlpha>().PlayReverse();
		}
	}
	public void EndFlashSlowEffect(){
		if (flashSlowEffReversFlg) {
			effectFlg = false;
		} else {
			flashSlowEffReversFlg = true;
			flashSlowEff.GetComponent<TweenAlpha>().PlayReverse();
		}
	}
	public void EffectFlgDown(){
		effectFlg = false;
	}
	/// <summary>
	/// The slot set to Idle is column 1 of the current line, read when the Invoke fires.
	/// </summary>
	private void EndAnimation(){
		instanceObj[int.Parse(TyutorealData.eventTextJp[NowNum,1])].GetComponent<Animator>().Play("Idle");
		EffectFlgDown ();
	}

	private void ShakeFlgOn(){
		shakeFlg = true;
	}
	private void ShakeFlgDown(){
		shakeFlg = false;
	}
	/// <summary>
	/// Moves both characters 0.1 per frame along their local x; when slot 0 reaches world x 10,
	/// both are destroyed and input unlocks.
	/// </summary>
	private void Charamove(){
		instanceObj [0].transform.Translate (0.1f, 0.0f, 0.0f);
		instanceObj [1].transform.Translate (0.1f, 0.0f, 0.0f);
		if (instanceObj[0].transform.position.x >= 10) {
			moveFlg = false;
			effectFlg = false;
			Destroy(instanceObj[0]);
			Destroy(instanceObj[1]);
		}
	}

}
