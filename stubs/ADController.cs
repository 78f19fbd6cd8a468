// Stand-in for the ad service: shows or hides the banner object; no ads are fetched.
using UnityEngine;

public class ADController : MonoBehaviour
{
	public GameObject banner;

	public void ShowAd() { if (banner) banner.SetActive(true); }
	public void HideAd() { if (banner) banner.SetActive(false); }
}
