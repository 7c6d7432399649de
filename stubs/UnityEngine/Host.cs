// Stand-in for Unity 4's player loop and its static services (Time, Input, Debug, Application,
// PlayerPrefs, WaitForSeconds). Host.Frame() does what Unity's player does once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		class Timer
		{
			public MonoBehaviour behaviour;
			public string method;
			public IEnumerator routine;
			public double at;
			public float repeat;
			public int frame;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		static List<Timer> timers = new List<Timer>();
		static List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
		static HashSet<Tuple<Collider2D, Collider2D>> touching = new HashSet<Tuple<Collider2D, Collider2D>>();
		static GameObject pressed;
		static bool wasHeld;
		internal static bool down, up;
		static int frame;

		/// <summary>
		/// One frame: Awake, OnEnable and Start for new behaviours; trigger messages; pointer messages;
		/// Update; Invoke timers and coroutines; due Destroy calls; then Time advances one fixed step.
		/// </summary>
		public static void Frame()
		{
			frame++;
			foreach (MonoBehaviour b in Behaviours())
				if (!b.awoken && Alive(b))
				{
					b.awoken = true;
					b.Send("Awake");
					if (b.enabled && Alive(b))
						b.Send("OnEnable");
				}
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started && b.awoken && b.enabled && Alive(b))
				{
					b.started = true;
					b.Send("Start");
				}
			Triggers();
			Pointer();
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && b.enabled && Alive(b))
					b.Send("Update");
			RunTimers();
			foreach (KeyValuePair<Object, double> d in doomed.Where(d => d.Value <= Time.now + 1e-6).ToList())
			{
				doomed.Remove(d);
				Kill(d.Key);
			}
			Time.now += Time.deltaTime;
		}

		internal static IEnumerable<GameObject> Live()
		{
			return objects.Where(g => g.activeInHierarchy && !g.dying).ToList();
		}

		static List<MonoBehaviour> Behaviours()
		{
			return Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		static bool Alive(Behaviour b)
		{
			return !b.dying && !b.destroyed && !b.gameObject.dying && b.gameObject.activeInHierarchy;
		}

		/// <summary>
		/// Pairs of enabled colliders on different active objects, one of them a trigger, whose x/y
		/// bounds overlap; both sides hear of it.
		/// </summary>
		static void Triggers()
		{
			List<Collider2D> all = Live().SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled && !c.dying).ToList();
			HashSet<Tuple<Collider2D, Collider2D>> now = new HashSet<Tuple<Collider2D, Collider2D>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if (all[i].gameObject != all[j].gameObject && (all[i].isTrigger || all[j].isTrigger) && Overlap(all[i].bounds, all[j].bounds))
						now.Add(Tuple.Create(all[i], all[j]));
			foreach (Tuple<Collider2D, Collider2D> p in touching.Where(p => !now.Contains(p)).ToList())
				Tell(p, "OnTriggerExit2D");
			foreach (Tuple<Collider2D, Collider2D> p in now)
			{
				if (!touching.Contains(p))
					Tell(p, "OnTriggerEnter2D");
				Tell(p, "OnTriggerStay2D");
			}
			touching = now;
		}

		static bool Overlap(Bounds a, Bounds b)
		{
			return a.min.x <= b.max.x && a.max.x >= b.min.x && a.min.y <= b.max.y && a.max.y >= b.min.y;
		}

		static void Tell(Tuple<Collider2D, Collider2D> pair, string message)
		{
			if (pair.Item1 != null)
				pair.Item1.gameObject.Send(message, pair.Item2);
			if (pair.Item2 != null)
				pair.Item2.gameObject.Send(message, pair.Item1);
		}

		/// <summary>
		/// Button 0 pressed: OnMouseDown to the object whose enabled collider is under the pointer (where
		/// several are, the most recently created); OnMouseDrag to it while held; OnMouseUp on release.
		/// </summary>
		static void Pointer()
		{
			down = Input.mouseHeld && !wasHeld;
			up = !Input.mouseHeld && wasHeld;
			wasHeld = Input.mouseHeld;
			if (down)
			{
				Vector3 p = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				pressed = Live().SelectMany(g => g.components.OfType<Collider2D>())
					.Where(c => c.enabled && !c.dying && Overlap(c.bounds, new Bounds(p, Vector3.zero)))
					.Select(c => c.gameObject).OrderBy(g => g.id).LastOrDefault();
				if (pressed != null)
					pressed.Send("OnMouseDown", null);
			}
			else if (up && pressed != null)
			{
				pressed.Send("OnMouseUp", null);
				pressed = null;
			}
			else if (Input.mouseHeld && pressed != null)
				pressed.Send("OnMouseDrag", null);
		}

		internal static void Schedule(MonoBehaviour b, string method, IEnumerator routine, float time, float repeat)
		{
			Timer t = new Timer { behaviour = b, method = method, routine = routine, at = Time.now + time, repeat = repeat };
			if (routine == null || Step(t))
				timers.Add(t);
		}

		internal static bool Invoking(MonoBehaviour b, string method)
		{
			return timers.Any(t => t.behaviour == b && t.method == method);
		}

		static void RunTimers()
		{
			foreach (Timer t in timers.ToList())
			{
				if (t.behaviour.destroyed || t.behaviour.dying)
					timers.Remove(t);
				else if (t.at <= Time.now + 1e-6 && t.frame < frame && t.behaviour.gameObject.activeInHierarchy)
				{
					if (t.routine != null)
					{
						if (!Step(t))
							timers.Remove(t);
						continue;
					}
					if (t.repeat > 0)
						t.at += t.repeat;
					else
						timers.Remove(t);
					t.behaviour.Send(t.method);
				}
			}
		}

		/// <summary>
		/// Runs a coroutine to its next yield: null waits a frame, WaitForSeconds its time. One that throws is
		/// logged and ends, as in Unity.
		/// </summary>
		static bool Step(Timer t)
		{
			try
			{
				if (!t.routine.MoveNext())
					return false;
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(t.behaviour.GetType().Name + ": " + e);
				return false;
			}
			WaitForSeconds wait = t.routine.Current as WaitForSeconds;
			t.at = Time.now + (wait == null ? 0 : wait.seconds);
			t.frame = frame;
			return true;
		}

		internal static void Doom(Object obj, float t)
		{
			doomed.Add(new KeyValuePair<Object, double>(obj, Time.now + t));
		}

		static void Kill(Object obj)
		{
			if (obj.destroyed)
				return;
			GameObject g = obj as GameObject;
			Component c = obj as Component;
			if (c != null)
			{
				if (c is MonoBehaviour && ((MonoBehaviour)c).awoken)
					((MonoBehaviour)c).Send("OnDestroy");
				c.destroyed = true;
				c.owner.components.Remove(c);
				return;
			}
			if (g.activeInHierarchy)
				g.Notify("OnDisable");
			foreach (Transform child in g.transform)
				Kill(child.gameObject);
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>())
				if (b.awoken)
					b.Send("OnDestroy");
			g.transform.parent = null;
			foreach (Component k in g.components)
				k.destroyed = true;
			g.destroyed = true;
			objects.Remove(g);
		}

		/// <summary>Unloads every object, as loading a level does.</summary>
		internal static void Unload()
		{
			foreach (GameObject g in objects)
			{
				g.destroyed = true;
				foreach (Component c in g.components)
					c.destroyed = true;
			}
			objects.Clear();
			timers.Clear();
			doomed.Clear();
			touching.Clear();
			pressed = null;
		}
	}

	public static class Time
	{
		internal static double now;
		public static float timeScale = 1;
		public static float time { get { return (float)now; } }
		public static float deltaTime { get { return 0.02f * timeScale; } }
	}

	/// <summary>The host sets mousePosition (screen pixels) and whether button 0 is held.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseHeld;

		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Host.down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && Host.up; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		public static string loadedLevelName = "";

		public static void LoadLevel(string name)
		{
			Host.Unload();
			loadedLevelName = name;
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void Save() { }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
