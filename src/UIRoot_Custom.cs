/*
 * Runs in edit mode too and raises the UIRoot's manual height above manualHeight when the screen
 * is taller than manualWidth:manualHeight.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UIRoot_Custom : MonoBehaviour
{
    UIRoot uiRoot_;
    public int manualWidth = 320;
    public int manualHeight = 240;

	void Awake() {
        uiRoot_ = GetComponent<UIRoot>();
	}
	
	void Update () {
	    if (!uiRoot_ || manualWidth <= 0 || manualHeight <= 0)
        {
            return;
        }

        var height = manualHeight;
        // Example: 320×240 on 1080×1920 gives 1920×320/(1080×240) ≈ 2.37, so height becomes 568.
        var screenAspectRatio = (float)(Screen.height * manualWidth) / (Screen.width * manualHeight);
        if (screenAspectRatio > 1)
        {
            height = (int)(height * screenAspectRatio);
        }

        if (uiRoot_.manualHeight != height)
        {
            uiRoot_.manualHeight = height;
        }
	}
}
