// Stand-in for the engine's player loop (not the engine): the host advances the world frame by
// frame; each frame calls Awake and Start once, then Update, then the due Invokes and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
	}

	public static class World
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		class Pending { public MonoBehaviour target; public string method; public float at; }
		static readonly List<Pending> invokes = new List<Pending>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static bool clickPending;

		// Every object of the scene, in creation order.
		public static IList<GameObject> Objects { get { return objects.FindAll(g => !g.isAsset); } }

		public static void Reset()
		{
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			clickPending = false;
			Time.time = 0;
			Time.timeScale = 1;
			Input.mouseDown = false;
		}

		// A mouse click that Input sees in the next frame.
		public static void Click() { clickPending = true; }

		public static void Step(int frames, float delta)
		{
			for (int i = 0; i < frames; i++) Frame(delta);
		}

		static void Frame(float delta)
		{
			Time.deltaTime = delta * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.mouseDown = clickPending;
			clickPending = false;
			var scripts = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray())
			{
				if (g.isAsset || !g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour mb) scripts.Add(mb);
			}
			foreach (MonoBehaviour mb in scripts)
			{
				// Awake runs at the start of the first frame that finds the script, unlike Unity,
				// which calls it as soon as an active object is loaded or instantiated.
				if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
			}
			foreach (MonoBehaviour mb in scripts)
			{
				if (mb.destroyed || !mb.enabled || !mb.gameObject.activeInHierarchy) continue;
				if (!mb.started) { mb.started = true; Call(mb, "Start"); }
			}
			foreach (MonoBehaviour mb in scripts)
			{
				if (mb.destroyed || !mb.enabled || !mb.gameObject.activeInHierarchy || !mb.started) continue;
				Call(mb, "Update");
			}
			foreach (Pending p in invokes.ToArray())
			{
				if (p.at > Time.time || !invokes.Contains(p)) continue;
				invokes.Remove(p);
				if (!p.target.destroyed) Call(p.target, p.method);
			}
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.resumeAt <= Time.time && coroutines.Contains(c)) Advance(c);
			}
			Input.mouseDown = false;
		}

		static void Call(MonoBehaviour mb, string method)
		{
			MethodInfo m = FindMethod(mb.GetType(), method, false);
			if (m != null) m.Invoke(mb, null);
		}

		internal static MethodInfo FindMethod(Type type, string name, bool withValue)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					int n = m.GetParameters().Length;
					if (m.Name == name && (n == 0 || (n == 1 && withValue))) return m;
				}
			}
			return null;
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float time)
		{
			invokes.Add(new Pending { target = target, method = method, at = Time.time + time });
		}

		internal static void CancelInvoke(MonoBehaviour target, string method)
		{
			invokes.RemoveAll(p => p.target == target && (method == null || p.method == method));
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		// Runs a coroutine to its next yield: WaitForSeconds waits that long, anything else a frame.
		static void Advance(Coroutine c)
		{
			if (c.owner.destroyed || !c.routine.MoveNext())
			{
				coroutines.Remove(c);
				return;
			}
			float wait = c.routine.Current is WaitForSeconds w ? w.seconds : 0;
			// A yield other than WaitForSeconds resumes only once Time.time has moved on, so at
			// timeScale 0 it never resumes, unlike Unity, where yield return null resumes on the
			// next frame whatever the time scale.
			c.resumeAt = Time.time + (wait > 0 ? wait : 1e-6f);
		}

		internal static void StopCoroutinesUnder(GameObject g)
		{
			coroutines.RemoveAll(c => IsUnder(c.owner.gameObject, g));
		}

		static bool IsUnder(GameObject child, GameObject g)
		{
			for (Transform t = child.transform; !ReferenceEquals(t, null); t = t.parent)
			{
				if (ReferenceEquals(t.gameObject, g)) return true;
			}
			return false;
		}
	}
}
