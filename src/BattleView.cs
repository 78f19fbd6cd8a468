/*
 * Shows fixed battle message n, which must be 0 to 2, in Japanese when GlobalParam.langage is 0,
 * otherwise in English.
 */
using UnityEngine;

public class BattleView : MonoBehaviour {

	public UILabel gameText;

	private string[] gameTextJp = { "バトル開始！", "勝利！", "敗北…" };
	private string[] gameTextEn = { "Battle start!", "Victory!", "Defeat..." };

	//n番のゲームテキストを表示
	public void GameTextShow(int n)
	{
		gameText.text = GlobalParam.langage==0 ? gameTextJp[n] : gameTextEn[n];
	}
}
