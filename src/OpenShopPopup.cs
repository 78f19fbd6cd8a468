/*
 * On click, shows the popup and, if the tab object has a ToggleGrid, selects its gold tab.
 */
using UnityEngine;

public class OpenShopPopup : MonoBehaviour {
	public Transform targetPopup;
	public Transform targetTab;

	void OnClick () {
		targetPopup.gameObject.SetActive(true);

		ToggleGrid togGrid = targetTab.GetComponent<ToggleGrid>();
		if (togGrid) {
			togGrid.goldTab.value = true;
			togGrid.OnGoldTab(null);
		}
	}
}
