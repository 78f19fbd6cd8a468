/*
 * Static game-wide state. The language is set from the system language, and gold and country level
 * from PlayerPrefs, each read once when the class initializes; an unsaved key reads as 0. The
 * flags and IDs below are set by the screens at run time.
 */
using UnityEngine;

// ゲーム全体で共有する値
public static class GlobalParam {
	public enum STEP { TITLE }
	public static STEP nextStep;

	// 0 日本語, 1 英語 (locaraizeText と同じ判定)
	public static int langage = Application.systemLanguage == SystemLanguage.Japanese ? 0 : 1;
	public static int haveGold = PlayerPrefs.GetInt("HaveGold");
	public static int countryLevel = PlayerPrefs.GetInt("CountryLevel");	//0始まり

	public static bool WindowOpenFlg;		//ウィンドウ表示中
	public static bool showEffectFlg;		//演出表示中
	public static bool tyutorealFlg;		//チュートリアル中
	public static bool mapWindowFlg;		//ダンジョン詳細表示中

	public static int tyutorealID;
	public static int storyMissonID;
	public static int areaID;
	public static int MissionID;
	public static int dansionBunasNum;
	public static int allSellGold;

	public static int playerBossUnitID = 0;
	public static int playerPartyNum = 6;
}
