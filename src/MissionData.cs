/*
 * Holds static per-area tables whose rows share one order. Each AreaDatas row gives a recommended
 * level, a mission count and a drop-table span, so area 2 covers drop rows 6 to 9.
 */
using UnityEngine;

public class MissionData : MonoBehaviour {

	//--------------------------------------------------------------------------------
	//    エリアDB
	//--------------------------------------------------------------------------------
	public static int[,] AreaDatas = {
		//推奨レベル　ミッション数　ドロップ表の開始行　ドロップ表の行数
		{0, 3, 0, 3},
		{2, 3, 3, 3},
		{4, 4, 6, 4},
		{7, 4, 10, 3}
	};

	public static string[] DansionNameJp = {
		"はじまりの森", "霧の沼地", "古城跡", "竜の峡谷"
	};

	public static string[] DansionNameEn = {
		"Forest of Beginnings", "Misty Marsh", "Old Castle Ruins", "Dragon Gorge"
	};
}
