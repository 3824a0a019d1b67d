// Stand-in for Unity's player loop and static services (time, levels, input, screen, resources, prefs, log, GUI, gizmos).
// Engine is the stand-in's own entry: the host registers its scene builders there and calls Frame with a time step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>The build's levels in index order, each with the code that builds its scene.</summary>
		public static readonly List<(string name, Action build)> levels = new List<(string, Action)>();
		internal static double now, levelStart;
		internal static int frame;

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double resumeAt;
			public int startFrame;
		}

		static readonly List<Routine> routines = new List<Routine>();

		static bool Live(MonoBehaviour b) { return !b.destroyed && !b.gameObject.destroyed && b.gameObject.activeInHierarchy; }

		/// <summary>Runs one step of the routine; it waits on WaitForSeconds in game time, on anything else for one frame.</summary>
		internal static void Run(Routine r)
		{
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception ex) { Debug.Log(ex); more = false; }
			routines.Remove(r);
			if (!more) return;
			r.resumeAt = now + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
			r.startFrame = frame;
			routines.Add(r);
		}

		static MonoBehaviour[] Behaviours() { return GameObject.all.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray(); }

		static void Each(string method)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (Live(b) && b.enabled && b.started) b.Send(method);
		}

		/// <summary>One frame: Start for new behaviours, physics, Update, coroutines, OnGUI, gizmos.</summary>
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			now += deltaTime;
			frame++;
			GUI.drawn.Clear();
			Gizmos.lines.Clear();
			foreach (MonoBehaviour b in Behaviours())
				if (Live(b) && b.enabled && !b.started)
				{
					b.started = true;
					b.Send("Start");
				}
			Physics.Step();
			Each("Update");
			foreach (Routine r in routines.ToArray())
			{
				if (!Live(r.owner)) routines.Remove(r);
				else if (r.startFrame < frame && now >= r.resumeAt - 1e-6) Run(r);
			}
			Each("OnGUI");
			Each("OnDrawGizmos");
			Input.wasHeld = Input.held;
		}

		internal static void Load(int index)
		{
			if (index < 0 || index >= levels.Count)
			{
				Debug.Log("Error: Level '" + index + "' couldn't be loaded");
				return;
			}
			foreach (GameObject g in GameObject.all.ToArray()) Object.Destroy(g);
			routines.Clear();
			Physics.touching.Clear();
			levelStart = now;
			Application.loadedLevel = index;
			Application.loadedLevelName = levels[index].name;
			levels[index].build();
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeSinceLevelLoad { get { return (float)(Engine.now - Engine.levelStart); } }
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		public static int loadedLevel = -1;
		public static string loadedLevelName;
		public static RuntimePlatform platform;
		public static void LoadLevel(int index) { Engine.Load(index); }
		public static void LoadLevel(string name) { Engine.Load(Engine.levels.FindIndex(l => l.name == name)); }
	}

	public static class Screen
	{
		public static int width = 960, height = 640;
	}

	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Set by the host and tests: mouse position, button 0 held, touches and axes.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool held;
		internal static bool wasHeld;
		public static Touch[] touches = new Touch[0];
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetMouseButton(int button) { return held; }
		public static bool GetMouseButtonDown(int button) { return held && !wasHeld; }
		public static bool GetMouseButtonUp(int button) { return !held && wasHeld; }
		public static float GetAxis(string name) { return axes.TryGetValue(name, out float v) ? v : 0; }
	}

	/// <summary>Reads the Resources folder beside the program: a .png gives a Texture2D of the size in its header, a .wav an AudioClip.</summary>
	public static class Resources
	{
		public static Object Load(string path, Type type) { return Load(path); }

		public static Object Load(string path)
		{
			if (GameObject.constructing)
				throw new InvalidOperationException("Load is not allowed to be called from a MonoBehaviour constructor, call it in Awake or Start instead.");
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (File.Exists(file + ".wav")) return new AudioClip();
			if (!File.Exists(file + ".png")) return null;
			byte[] h = File.ReadAllBytes(file + ".png");
			return new Texture2D((h[16] << 24) | (h[17] << 16) | (h[18] << 8) | h[19], (h[20] << 24) | (h[21] << 16) | (h[22] << 8) | h[23]);
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) { return ints.TryGetValue(key, out int v) ? v : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void Save() { }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	/// <summary>Records what is drawn in this frame for the host and tests to read.</summary>
	public static class GUI
	{
		public static int depth;
		public static readonly List<(Rect rect, Texture2D texture)> drawn = new List<(Rect, Texture2D)>();
		public static void DrawTexture(Rect position, Texture2D image) { drawn.Add((position, image)); }
	}

	public static class Gizmos
	{
		public static Color color;
		public static readonly List<(Vector3 from, Vector3 to)> lines = new List<(Vector3, Vector3)>();
		public static void DrawLine(Vector3 from, Vector3 to) { lines.Add((from, to)); }
	}
}
