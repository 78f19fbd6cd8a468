/*
 * OnDestroySelf deactivates the GameObject instead of destroying it, so it can be reactivated.
 */
using UnityEngine;

public class DestroySelf : MonoBehaviour {
	public DestroySelf () {}

	public void OnDestroySelf () {
		this.gameObject.SetActive(false);
	}
}
