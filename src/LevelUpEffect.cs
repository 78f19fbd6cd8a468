/*
 * Plays the text object's scale tween while GlobalParam.showEffectFlg is set. After the tween's
 * duration plus 0.5 seconds, it clears the flag, hides this object and brackObj, and asks
 * TraningControoler to show its finish text.
 */
using UnityEngine;

public class LevelUpEffect : MonoBehaviour
{	
	public	TraningControoler	torecon		= null;
	public	GameObject			text		= null;
	public	GameObject			brackObj	= null;

	private void ShowEffect ()
	{
		GlobalParam.showEffectFlg = true;
		text.gameObject.GetComponent<TweenScale>().ResetToBeginning();
		text.gameObject.GetComponent<TweenScale>().PlayForward();
		Invoke ("HideEffect", text.gameObject.GetComponent<TweenScale>().duration + 0.5f);
	}

	public void HideEffect ()
	{
		GlobalParam.showEffectFlg = false;
		this.gameObject.SetActive (false);
		brackObj.SetActive (false);
		torecon.ShowFinishText ();
	}
}
