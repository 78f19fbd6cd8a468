// Stand-in for the NGUI widgets the game uses (not NGUI itself): own code, written from the game's
// calls. Labels and sprites hold what is set on them; the typewriter and the tweens move over the
// world's frames and call onFinished at their end (the scene wires it, as NGUI's inspector does).
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
}

public class UILabel : UIWidget
{
	public string text = "";
	public Color effectColor = Color.black;
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

public class UIButton : MonoBehaviour
{
	public Color defaultColor = Color.white;
}

public class UIGrid : MonoBehaviour { }

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720;
}

public class UIToggle : MonoBehaviour
{
	public bool value;
}

// Receives NGUI's OnClick message and hands it to onClick.
public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public VoidDelegate onClick;

	void OnClick()
	{
		if (onClick != null) onClick(gameObject);
	}
}

// Types the label's text at charsPerSecond; ResetToBeginning takes the label's current text.
public class TypewriterEffect : MonoBehaviour
{
	public int charsPerSecond = 20;
	public System.Action onFinished;
	string fullText = "";
	string written = "";
	float shown;
	bool typing;

	UILabel label { get { return GetComponent<UILabel>(); } }

	public void ResetToBeginning()
	{
		fullText = label.text;
		written = label.text = "";
		shown = 0;
		typing = true;
	}

	public void Finish()
	{
		if (!typing) return;
		if (label.text != written) fullText = label.text;
		typing = false;
		label.text = fullText;
		if (onFinished != null) onFinished();
	}

	void Update()
	{
		if (!typing) return;
		if (label.text != written) fullText = label.text;
		shown += charsPerSecond * Time.deltaTime;
		int n = System.Math.Min(fullText.Length, (int)shown);
		written = label.text = fullText.Substring(0, n);
		if (n >= fullText.Length) Finish();
	}
}

// Moves a value from its start to its end over duration seconds while enabled.
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public System.Action onFinished;
	float factor;
	bool forward = true;

	protected UITweener() { enabled = false; }

	public void Play() { Play(true); }
	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }
	public void Play(bool forward) { this.forward = forward; enabled = true; }

	public void ResetToBeginning()
	{
		factor = forward ? 0 : 1;
		Apply(factor);
	}

	void Update()
	{
		factor += (forward ? 1 : -1) * (duration > 0 ? Time.deltaTime / duration : 1);
		factor = Mathf.Clamp01(factor);
		Apply(factor);
		if (factor == (forward ? 1 : 0))
		{
			enabled = false;
			if (onFinished != null) onFinished();
		}
	}

	protected abstract void Apply(float f);
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.zero;
	public Vector3 to = Vector3.one;
	public Vector3 value { get { return transform.localScale; } }
	protected override void Apply(float f) { transform.localScale = Vector3.Lerp(from, to, f); }
}

public class TweenAlpha : UITweener
{
	public float from = 1;
	public float to = 1;
	public float value = 1;
	protected override void Apply(float f) { value = from + (to - from) * f; }
}
