/*
 * Shows goldPage and deactivates every object in otherPages when OnGoldTab runs.
 */
using UnityEngine;

public class ToggleGrid : MonoBehaviour {

	public UIToggle goldTab;
	public GameObject goldPage;
	public GameObject[] otherPages;

	//ゴールドのページだけ表示
	public void OnGoldTab(GameObject go)
	{
		goldPage.SetActive(true);
		foreach (GameObject page in otherPages)
		{
			page.SetActive(false);
		}
	}
}
