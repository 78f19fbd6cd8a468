// 所持アイテム一覧の1件
public class ItemDataList {
	public int ID;
	public int koukaNum;	//効果値

	// 効果値の高い順
	public static int CompareKoukaNumDesc(ItemDataList a, ItemDataList b)
	{
		// The operands are swapped against the ascending version, so a koukaNum of 9 sorts ahead
		// of 3.
		return b.koukaNum.CompareTo(a.koukaNum);
	}

	// 効果値の低い順
	public static int CompareKoukaNumAsc(ItemDataList a, ItemDataList b)
	{
		return a.koukaNum.CompareTo(b.koukaNum);
	}
}
