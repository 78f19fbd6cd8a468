/*
 * Builds the dungeon map and opens its detail window. ShowMapObj enables and labels the map
 * objects up to the OpenDansion save value. The newest open one gets mapObjMat[0] and older ones
 * get mapObjMat[1]. TapMapObj opens the detail window and CloseWindow closes it, each only while
 * GlobalParam.WindowOpenFlg is false.
 */
using UnityEngine;

public class MapControoler : MonoBehaviour
{
	public	GameObject					DansionDetealWindow 		= null;
	public	DansionSelectController		dansionSelecter				= null;
	public	GameObject					backButton					= null;

	public	bool						MapButtonFlg				= false;
	public	GameObject[]				mapObj;
	public	Material[]					mapObjMat;
	public	GameObject[]				BunasText;
	public	Color[]						bunasTextColor;

	public	GameObject					statuObj					= null;

	public	string[]	bunasTextJp;
	public	string[]	bunasTextEn;

	public	SoundController		soundControoler		= null;

	//マップを表示するよ
	public void ShowMapObj ()
	{
		// Counts down from OpenDansion to 0. An index is shown only while AreaDatas has more rows
		// than i + 1, so with 5 rows only indices 0 to 3 appear.
		for (int i = (PlayerPrefs.GetInt ("OpenDansion")); i >= 0; i--) {

			if (MissionData.AreaDatas.GetLength(0) > i+1) {

				mapObj [i].SetActive (true);

				if (GlobalParam.langage == 0) {
					mapObj [i].GetComponent<TextMesh> ().text = MissionData.DansionNameJp[i];
				} else {
					mapObj [i].GetComponent<TextMesh> ().text = MissionData.DansionNameEn[i];
				}

				if (PlayerPrefs.GetInt ("OpenDansion") == i) {
					mapObj [i].GetComponentInChildren<MapObject> ().gameObject.GetComponent<MeshRenderer> ().material = mapObjMat [0];
				} else {
					mapObj [i].GetComponentInChildren<MapObject> ().gameObject.GetComponent<MeshRenderer> ().material = mapObjMat [1];
				}
			} 
		}
	}

	public void TapMapObj (int objNum, int bunasNum)
	{
		// Also needs MapButtonFlg to be set. bunasNum is stored globally for the detail window,
		// and objNum selects the plates that generateUnitPlate builds.
		if (MapButtonFlg && !GlobalParam.WindowOpenFlg) {
			GlobalParam.mapWindowFlg = true;
			GlobalParam.dansionBunasNum = bunasNum;
			DansionDetealWindow.SetActive (true);
			backButton.SetActive (false);
			dansionSelecter.generateUnitPlate (objNum);
			soundControoler.SoundPlay (0);

		}
	}

	public void CloseWindow ()
	{
		if (!GlobalParam.WindowOpenFlg) {
			DansionDetealWindow.SetActive (false);
			backButton.SetActive (true);
			GlobalParam.mapWindowFlg = false;
			statuObj.SetActive (true);
		}
	}
}
