// Stand-in for the Unity engine (UnityEngine): the frame loop that Unity runs. Messages are found
// by name with reflection (private ones included) and called in Unity's order; an exception thrown
// by a script is logged and the frame goes on. The player drives it through the public members.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object waitingFor;
		internal float resumeAt;
		internal bool done;
	}

	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static int loading;
		static object pendingLevel;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>Where printed lines go: log messages, GUI labels, URLs, level loads, Quit.</summary>
		public static TextWriter Output = Console.Out;
		/// <summary>Builds a level by build index or scene name; returns false when there is none.</summary>
		public static Func<object, bool> LevelBuilder;
		/// <summary>Called in each frame after OnGUI: the stand-ins' own services (Photon's cloud) run here.</summary>
		public static Action AfterFrame;
		public static bool QuitRequested;

		public static void Print(string line) { Output.WriteLine(line); }

		/// <summary>Forgets every object and all static engine state, as a fresh start of the player.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
			objects = new List<GameObject>();
			destroyQueue = new List<Object>();
			coroutines = new List<Coroutine>();
			loading = 0;
			pendingLevel = null;
			QuitRequested = false;
			AfterFrame = null;
			Time.Reset();
			Input.Reset();
			GUI.Reset();
			Application.Reset();
			RenderTexture.active = null;
			Random.source = new System.Random(1);
		}

		public static IEnumerable<GameObject> AllObjects { get { return objects.ToArray(); } }

		/// <summary>Loads a level now (the player's start), as a level load at the end of a frame.</summary>
		public static void LoadLevelNow(object level)
		{
			pendingLevel = level;
			ApplyPendingLevel();
		}

		/// <summary>Takes an object and its children out of the scene, as a prefab asset that Instantiate copies.</summary>
		public static void MakePrefab(GameObject go)
		{
			objects.Remove(go);
			foreach (Transform child in go.transform.children) MakePrefab(child.gameObject);
		}

		internal static void RequestLevel(object level) { pendingLevel = level; }

		static void ApplyPendingLevel()
		{
			if (pendingLevel == null) return;
			object level = pendingLevel;
			pendingLevel = null;
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.keptOnLoad) DestroyNow(go);
			loading++;
			bool built;
			try { built = LevelBuilder != null && LevelBuilder(level); }
			finally { loading--; }
			if (!built) { Debug.LogError("Level '" + level + "' couldn't be loaded because it has not been added to the build settings."); return; }
			Print("Loaded level " + Application.loadedLevel + " " + Application.loadedLevelName);
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null) go.Wake();
		}

		/// <summary>One frame: Start, FixedUpdate, Update, coroutines, OnGUI, end of frame, then loads and destroys.</summary>
		public static void Frame()
		{
			foreach (MonoBehaviour b in Live())
				if (!b.started && b.awoken)
				{
					b.started = true;
					object r = Call(b, "Start", null);
					if (r is IEnumerator) StartCoroutine(b, (IEnumerator)r);
				}
			foreach (MonoBehaviour b in Live()) if (b.started) Call(b, "FixedUpdate", null);
			foreach (MonoBehaviour b in Live()) if (b.started) Call(b, "Update", null);
			ResumeCoroutines(false);
			foreach (MonoBehaviour b in Live()) if (b.started) Call(b, "LateUpdate", null);
			GUI.BeginFrame();
			foreach (MonoBehaviour b in Live()) if (b.started) Call(b, "OnGUI", null);
			GUI.EndFrame();
			if (AfterFrame != null) AfterFrame();
			ResumeCoroutines(true);
			Input.EndFrame();
			FlushDestroyed();
			ApplyPendingLevel();
			FlushDestroyed();
			Time.Advance();
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
				{
					var b = c as MonoBehaviour;
					if (b != null && !b.destroyed && b.enabled && go.activeInHierarchy) yield return b;
				}
			}
		}

		internal static void Awake(Component c)
		{
			var b = c as MonoBehaviour;
			if (b == null || b.awoken) return;
			b.awoken = true;
			Call(b, "Awake", null);
			if (b.enabled) Call(b, "OnEnable", null);
		}

		/// <summary>Sends a message to every live behaviour that has it (as Photon's callbacks reach scripts).</summary>
		public static void Broadcast(string methodName, object value)
		{
			foreach (MonoBehaviour b in Live()) Call(b, methodName, value);
		}

		internal static object Call(MonoBehaviour b, string methodName, object value)
		{
			MethodInfo m = Method(b.GetType(), methodName);
			if (m == null) return null;
			try
			{
				ParameterInfo[] ps = m.GetParameters();
				object[] spread = value as object[];
				object[] args = ps.Length == 0 ? null : spread != null && spread.Length == ps.Length ? spread : ps.Select((p, i) => i == 0 ? value : p.DefaultValue).ToArray();
				return m.Invoke(b, args);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			return null;
		}

		static MethodInfo Method(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(mi => mi.Name == name && !mi.IsAbstract);
			methods[key] = found;
			return found;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine co in coroutines) if (co.routine == routine) co.done = true;
		}

		static void Step(Coroutine co)
		{
			try
			{
				if (co.done || !co.routine.MoveNext()) { co.done = true; return; }
			}
			catch (Exception e) { co.done = true; Debug.LogException(e); return; }
			co.waitingFor = co.routine.Current;
			var wait = co.waitingFor as WaitForSeconds;
			if (wait != null) co.resumeAt = Time.time + wait.seconds;
		}

		static void ResumeCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				// A coroutine ends with its object, and when its object is deactivated, as in Unity.
				if (co.done || !co.owner || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
				object w = co.waitingFor;
				bool ready;
				if (w is WaitForEndOfFrame) ready = endOfFrame;
				else if (endOfFrame) ready = false;
				else if (w is WaitForSeconds) ready = Time.time + 1e-4f >= co.resumeAt;
				else if (w is WWW) ready = ((WWW)w).isDone;
				else if (w is Coroutine) ready = ((Coroutine)w).done;
				else ready = true;
				if (ready) Step(co);
			}
			coroutines.RemoveAll(c => c.done);
		}

		static void FlushDestroyed()
		{
			while (destroyQueue.Count > 0)
			{
				Object[] batch = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (Object o in batch)
				{
					if (o is GameObject) DestroyNow((GameObject)o);
					else if (o is Component && !(o is Transform))
					{
						var c = (Component)o;
						if (c is MonoBehaviour && !c.destroyed) Call((MonoBehaviour)c, "OnDestroy", null);
						c.destroyed = true;
						c.gameObject.components.Remove(c);
					}
				}
			}
		}

		static void DestroyNow(GameObject go)
		{
			if (go.destroyed) return;
			foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
			foreach (Component c in go.components)
			{
				if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Call((MonoBehaviour)c, "OnDestroy", null);
				c.destroyed = true;
			}
			go.destroyed = true;
			go.transform.SetParentLocal(null);
			objects.Remove(go);
		}
	}

	public class YieldInstruction { }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
