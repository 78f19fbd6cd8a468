using UnityEngine;

/// <summary>
/// ストーリーイベントのデータ。eventCntorrolData は [ID, 列]: 0 最初のテキスト行, 1 戦闘が続くなら 0,
/// 2 エリア, 3 背景 (負なら Material/Event_BG_n, それ以外は Material/BG_n と Material/Grand_n), 4 未使用,
/// 5 ミッション。テキストは [行, 列]: 0 本文, 1 吹き出し番号。exEventNum は [行, 列]: 0 テキスト行,
/// 1 種類, 2 パラメータ, 3 が 1 ならテキストを出さない, 4 サイド。
/// </summary>
public class EventData : MonoBehaviour {

	public static int[,] eventCntorrolData = {
		{0, 1, 0, -1, 0, 0},
		{3, 0, 1, 2, 0, 3},
		{7, 1, 0, -2, 0, 0}
	};

	public static string[,] eventTextJp = {
		{"隊長、港に新しい船が届きました。", "0"},
		{"よし、まずは兵士を集めよう。", "1"},
		{"海の向こうには宝が眠っているらしい。", "0"},
		{"敵の船が見えます！", "0"},
		{"落ち着け、大砲の準備だ。", "1"},
		{"うわっ、撃ってきた！", "0"},
		{"全員、戦闘配置につけ！", "1"},
		{"ついに王国に帰ってきた。", "0"},
		{"みんな、よく戦ってくれた。", "1"},
		{"また次の航海で会おう。", "0"}
	};

	public static string[,] eventTextEn = {
		{"Captain, a new ship is in!", "0"},
		{"Good. First, let's gather some soldiers.", "1"},
		{"They say treasure sleeps beyond the sea.", "0"},
		{"Enemy ship in sight!", "0"},
		{"Stay calm. Ready the cannons.", "1"},
		{"Whoa, they're firing at us!", "0"},
		{"Everyone, to your battle stations!", "1"},
		{"At last we are back in the kingdom.", "0"},
		{"Everyone, you fought well.", "1"},
		{"See you on the next voyage.", "0"}
	};

	//テキスト行, 種類 (0 立ち絵, 1 立ち絵を隠す, 2/3 フェード, 4 入力停止秒, 9 揺れ, 10 フラッシュ, 13 BGM), パラメータ, テキスト非表示, サイド
	public static int[,] exEventNum = {
		{0, 0, 0, 0, 0},
		{1, 0, 1, 0, 1},
		{1, 13, 1, 0, 0},
		{2, 9, 0, 0, 0},
		{3, 0, 2, 0, 1},
		{4, 4, 1, 0, 0},
		{5, 10, 0, 0, 0},
		{6, 2, 0, 0, 0},
		{7, 0, 0, 0, 0},
		{9, 1, 0, 0, 0}
	};
}
