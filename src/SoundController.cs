/*
 * SoundPlay skips an index at or past the end of se, and it skips an empty slot. CallBGMChange has
 * no such check.
 */
using UnityEngine;

// 効果音とBGMを鳴らす
public class SoundController : MonoBehaviour {

	public AudioSource	seSource;
	public AudioSource	bgmSource;
	public AudioClip[]	se;
	public AudioClip[]	bgm;

	//効果音 n を鳴らす（その番号のクリップがあれば）
	public void SoundPlay(int n)
	{
		if (n < se.Length && se[n] != null) {
			seSource.clip = se[n];
			seSource.Play();
		}
	}

	//BGM を n 番に切り替える
	public void CallBGMChange(int n)
	{
		bgmSource.clip = bgm[n];
		bgmSource.Play();
	}
}
