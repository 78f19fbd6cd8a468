// 所持ユニット一覧の1件
public class UnitDataList {
	/// <summary>
	/// Unit ID that ShowUnitWindow matches against the party's member IDs.
	/// </summary>
	public int ID;
}
