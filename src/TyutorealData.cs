/*
 * Holds static tables for the tutorials 0 to 11. A tutorial ID picks a row of eventCntorrolData.
 * The Japanese and English text tables run in parallel, with 25 rows each. Each exEventNum row
 * ties one extra event to a text row: for example, {4, 4, 1, 0, 0} stops input for 1 second at
 * text row 4.
 */
using UnityEngine;

/// <summary>
/// チュートリアルのデータ (ID 0-11)。列の意味は EventData と同じ: eventCntorrolData の 0 列が最初のテキスト行。
/// exEventNum の種類は 0 立ち絵, 4 入力停止秒, 7 手 (パラメータ番目) を出す。
/// </summary>
public class TyutorealData : MonoBehaviour {

	/// <summary>
	/// Starts are two rows apart, so tutorial 3 starts at text row 7 and tutorial 11 at row 23,
	/// which leaves rows 23 and 24 as the last of the 25.
	/// </summary>
	public static int[,] eventCntorrolData = {
		{0}, {3}, {5}, {7}, {9}, {11}, {13}, {15}, {17}, {19}, {21}, {23}
	};

	public static string[,] eventTextJp = {
		{"ようこそ、隊長！", "0"},
		{"この子はスライム、最初の仲間です。", "0"},
		{"光っている所をタップしてみましょう。", "0"},
		{"敵にTPがたまると、ボスが魔法を使います。", "0"},
		{"TPのゲージに気をつけて！", "0"},
		{"戦闘終了です。お疲れさまでした。", "0"},
		{"ホームに戻りましょう。", "0"},
		{"ここでは船の様子を見られます。", "0"},
		{"好きな時に戻ってきてください。", "0"},
		{"兵士はユニット画面で確認できます。", "0"},
		{"パーティを組んでみましょう。", "0"},
		{"新しい兵士を雇えましたね。", "0"},
		{"カーソルをここに動かしてください。", "0"},
		{"兵士を強化しましょう。", "0"},
		{"ゴールドでレベルが上がります。", "0"},
		{"出撃するメンバーを決めます。", "0"},
		{"決定を押してください。", "0"},
		{"マスに兵士を置きましょう。", "0"},
		{"置ける数には上限があります。", "0"},
		{"兵士はドラッグで動かせます。", "0"},
		{"自由に動かしてみましょう。", "0"},
		{"王城が落ちると負けです。", "0"},
		{"王城を守りましょう。", "0"},
		{"敵がカードを拾いました！", "0"},
		{"先にカードを取りましょう。", "0"}
	};

	/// <summary>
	/// Row i here is the English form of row i in eventTextJp, so both tables must keep the same
	/// row count and order.
	/// </summary>
	public static string[,] eventTextEn = {
		{"Welcome, Captain!", "0"},
		{"This is a slime, your first companion.", "0"},
		{"Tap the place that is shining.", "0"},
		{"When the enemy's TP fills up, the boss uses magic.", "0"},
		{"Watch the TP gauge!", "0"},
		{"The battle is over. Well done.", "0"},
		{"Let's return home.", "0"},
		{"Here you can look over your ship.", "0"},
		{"Come back whenever you like.", "0"},
		{"You can check your soldiers on the unit screen.", "0"},
		{"Let's form a party.", "0"},
		{"You hired a new soldier.", "0"},
		{"Move the cursor here.", "0"},
		{"Let's power up your soldiers.", "0"},
		{"Gold raises their level.", "0"},
		{"Choose the members who set out.", "0"},
		{"Press Decide.", "0"},
		{"Place soldiers on the squares.", "0"},
		{"There is a limit to how many you can place.", "0"},
		{"Drag a soldier to move it.", "0"},
		{"Try moving them freely.", "0"},
		{"If the castle falls, you lose.", "0"},
		{"Protect the castle.", "0"},
		{"The enemy picked up a card!", "0"},
		{"Grab the cards first.", "0"}
	};

	//テキスト行, 種類, パラメータ, テキスト非表示, サイド
	public static int[,] exEventNum = {
		{1, 0, 0, 0, 0},
		{2, 7, 0, 0, 0},
		{4, 4, 1, 0, 0},
		{12, 7, 5, 0, 0},
		{14, 7, 6, 0, 0},
		{24, 7, 11, 0, 0}
	};
}
