/*
 * When the system language is not Japanese, uses enText if non-empty, sets typing to 50 characters
 * per second, and with endingFlg shows a fixed English ending message.
 */
using UnityEngine;

public class locaraizeText : MonoBehaviour {
	public string enText;
	public bool fontEffectFlg;
	private Font enFont;

	public bool endingFlg;

	// Use this for initialization
	void Start () {
		//テキスト不都合時の対応
		if(Application.systemLanguage.ToString() != "Japanese" ){
			if(enText != string.Empty)GetComponent<UILabel>().text = enText;
			if (GetComponent<TypewriterEffect> () != null)GetComponent<TypewriterEffect> ().charsPerSecond = 50;
			if (endingFlg) GetComponent<UILabel> ().text = "Congratulations! \nYou completed the game!\n\nThank you for playing all the way to the end!\n\nPlease try out some of our other games.";
		}
	}
}
