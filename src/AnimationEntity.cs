/*
 * Plays a named clip on the object's Animation; Update polls each frame and, once the clip has
 * stopped, clears the stored callback and then calls it, so it fires only once.
 */
using UnityEngine;

public class AnimationEntity : MonoBehaviour {

	public delegate void OnAnimationFinishDelegate(AnimationEntity animationEntity);

	private OnAnimationFinishDelegate onFinish;

	//クリップを再生し、終わったら一度だけ callback を呼ぶ
	public void Play(string name, OnAnimationFinishDelegate callback, bool flg)
	{
		onFinish = callback;
		GetComponent<Animation>().Play(name);
	}

	void Update()
	{
		if(onFinish != null && !GetComponent<Animation>().isPlaying)
		{
			OnAnimationFinishDelegate callback = onFinish;
			onFinish = null;
			callback(this);
		}
	}
}
