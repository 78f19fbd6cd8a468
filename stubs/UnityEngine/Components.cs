// Stand-ins for the engine's built-in components (not the engine): they hold the state the game
// sets and nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public static Camera current;
	}

	public class Material : Object
	{
		public Material(string name) { _name = name; }
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer { }

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Rigidbody : Component
	{
		public Vector3 centerOfMass;
	}

	public class Animator : Behaviour
	{
		public string state = "";
		public void Play(string stateName) { state = stateName; }
	}

	public class AnimationClip : Object
	{
		public float length;
		public AnimationClip(string name, float length) { _name = name; this.length = length; }
	}

	// A play lasts its clip's length.
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		string playing;
		float endTime;

		public void AddClip(AnimationClip c, string newName) { clips[newName] = c; if (clip == null) clip = c; }
		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string animation)
		{
			if (!clips.TryGetValue(animation, out AnimationClip c)) return false;
			playing = animation;
			endTime = Time.time + c.length;
			return true;
		}
		public bool isPlaying { get { return playing != null && Time.time < endTime; } }
		public bool IsPlaying(string animation) { return isPlaying && playing == animation; }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { _name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying;
		/// <summary>
		/// Here isPlaying stays true until Stop is called, while in Unity it turns false once a
		/// non-looping clip ends.
		/// </summary>
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioListener : Behaviour { }
}
