/*
 * Passes an area ID on to its item list window, which shows that area's list.
 */
using UnityEngine;

public class DansionSelectController : MonoBehaviour {

	public MissionItemListWindow missionItemListWindow;

	//そのエリアで見つけたアイテムを表示
	public void generateUnitPlate(int areaID)
	{
		missionItemListWindow.ShowList(areaID);
	}
}
