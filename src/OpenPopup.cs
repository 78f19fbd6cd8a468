/*
 * On click, activates the GameObject of targetPopup, which must be assigned.
 */
using UnityEngine;

public class OpenPopup : MonoBehaviour {
    public Transform targetPopup;

    void OnClick () {
        targetPopup.gameObject.SetActive(true);
    }
}
