/*
 * Carries a single public flag for a character object.
 */
using UnityEngine;

public class CharacterControoler : MonoBehaviour {

	//チュートリアルで出したキャラ
	public bool tyutorealInstanceFlg;
}
