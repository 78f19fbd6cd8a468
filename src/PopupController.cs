/*
 * Wires the exit button's click to an exit animation and deactivates the popup when that animation
 * finishes. The UIEventListener and AnimationEntity are each added on demand if missing.
 */
using UnityEngine;

public class PopupController : MonoBehaviour {
	public Transform exitButton;
	public string exitAnimationName;
	
	void Start () {
		UIEventListener listener = exitButton.GetComponent<UIEventListener>();
		if (listener == null) {
			listener = exitButton.gameObject.AddComponent<UIEventListener>();
		}
		// Assignment replaces any click handler already on that listener.
		listener.onClick = OnExit;
	}

	void Update () {
	}

	void OnExit (GameObject obj) {
		AnimationEntity aniEntity = GetComponent<AnimationEntity>();
		if (aniEntity == null) {
			aniEntity = gameObject.AddComponent<AnimationEntity>();
		}

		AnimationEntity.OnAnimationFinishDelegate callback = delegate(AnimationEntity animationEntity) {
			gameObject.SetActive(false);
		};
		aniEntity.Play(exitAnimationName, callback, true);
	}
}
