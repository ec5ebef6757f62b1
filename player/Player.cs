// The example player: it does Unity's part for the scripts in src/. It holds the build settings of
// the Android and PC builds, loads their levels through the scene builders, and runs frames on the
// commands it reads (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using AppLauncher;
using UnityEngine;

namespace CinemaPlayer
{
	public class Player
	{
		public readonly string build;
		/// <summary>
		/// Names to builders; it also holds the cinema variants that levels lacks, so they load by
		/// name only.
		/// </summary>
		readonly Dictionary<string, Action> scenes;
		/// <summary>
		/// The build order: an index in a load picks from here.
		/// </summary>
		readonly string[] levels;

		/// <summary>
		/// The cinema's index is 3, the value Load gives its variants too.
		/// </summary>
		public static readonly string[] AndroidLevels = { "versionCheck", "androidMenu", "setupZone", "cinema" };
		public static readonly string[] PcLevels = { "playlist", "pcCinema" };

		/// <summary>Starts a build afresh at level 0, or at the level named (an index or a scene name).</summary>
		public Player(string build, string level, TextWriter output, string dataPath)
		{
			this.build = build;
			// Cleared first so that a second Player in the same process starts as a fresh app
			// would.
			Engine.Reset();
			PhotonNetwork.Reset();
			AndroidAppLauncher.installed.Clear();
			HeadTrackingAndroid.orientation = Quaternion.identity;
			Scenes.ResetStatics();
			Engine.Output = output;
			Application.persistentDataPath = dataPath;
			if (build == "android")
			{
				Application.platform = RuntimePlatform.Android;
				// An Android app's working directory is the file system's root.
				Directory.SetCurrentDirectory("/");
				levels = AndroidLevels;
				scenes = new Dictionary<string, Action>
				{
					{ "versionCheck", Scenes.VersionCheck }, { "androidMenu", Scenes.AndroidMenu }, { "setupZone", Scenes.SetupZone },
					{ "cinema", () => Scenes.Cinema("FileBrowser3D") }, { "cinemaSdcard", () => Scenes.Cinema("SelectionController") },
					{ "cinemaFree", () => Scenes.Cinema("SelectionControllerDemo") },
				};
			}
			else if (build == "pc")
			{
				Application.platform = RuntimePlatform.WindowsPlayer;
				levels = PcLevels;
				scenes = new Dictionary<string, Action> { { "playlist", PcScenes.Playlist }, { "pcCinema", PcScenes.PcCinema } };
			}
			else throw new ArgumentException("build must be android or pc");
			// Must be set before the first load, because LoadLevelNow calls back into Load.
			Engine.LevelBuilder = Load;
			int index;
			// A missing level means index 0; "2" is taken as index 2 and "cinemaFree" as a name,
			// so a name made only of digits is always read as an index.
			Engine.LoadLevelNow(int.TryParse(level ?? "0", out index) ? (object)index : level);
		}

		bool Load(object level)
		{
			// An index out of range gives null and so false, the same as an unknown name.
			string name = level is int ? ((int)level >= 0 && (int)level < levels.Length ? levels[(int)level] : null) : (string)level;
			Action builder;
			if (name == null || !scenes.TryGetValue(name, out builder)) return false;
			// The cinema's variants stand in its place in the build.
			Application.loadedLevel = name.StartsWith("cinema") ? 3 : Array.IndexOf(levels, name);
			Application.loadedLevelName = name;
			// The level's index and name are set before building, so scripts reading them while
			// the scene is made see the new level.
			builder();
			return true;
		}

		public bool Quit { get { return Engine.QuitRequested; } }

		public void Frames(int count)
		{
			// Stops early once a script asks to quit; a count of zero or less runs none.
			for (int i = 0; i < count && !Quit; i++) Engine.Frame();
		}

		/// <summary>Runs one command line; false for one it doesn't know.</summary>
		public bool Command(string line)
		{
			line = line.Trim();
			// Blank lines and # comments count as known commands.
			if (line.Length == 0 || line.StartsWith("#")) return true;
			int space = line.IndexOf(' ');
			string verb = space < 0 ? line : line.Substring(0, space);
			string rest = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
			switch (verb)
			{
				// Seconds rounded to whole frames: with a frame time of 1/60, wait 0.5 runs 30
				// frames and wait 0.005 runs none; text that doesn't parse throws out of Command.
				case "wait": Frames((int)Math.Round(double.Parse(rest, CultureInfo.InvariantCulture) / Time.FrameTime)); return true;
				case "look": Look(rest); return true;
				case "touch": Touch(rest); return true;
				// The key name must match a KeyCode member; one frame runs so the press is read.
				case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest)); Frames(1); return true;
				case "click": GUI.Click(rest); Frames(1); return true;
				case "show": Engine.Print(Show(rest)); return true;
				case "peer": Peer(rest); return true;
				case "install": AndroidAppLauncher.installed.Add(rest); return true;
				case "item": Item(rest); return true;
				case "film": Film(rest); return true;
			}
			Engine.Print("unknown command: " + line);
			return false;
		}

		/// <summary>An object by name: an active one first, else an inactive one.</summary>
		public static GameObject Named(string name)
		{
			// "Computer/pl_screen" finds Computer first, then looks the rest up below it; a slash
			// at position 0 is not split on.
			int slash = name.IndexOf('/');
			if (slash > 0)
			{
				GameObject root = Named(name.Substring(0, slash));
				Transform child = root == null ? null : root.transform.Find(name.Substring(slash + 1));
				return child == null ? null : child.gameObject;
			}
			// GameObject.Find only sees active objects, so the search falls back to every object
			// the engine holds.
			return GameObject.Find(name) ?? Engine.AllObjects.FirstOrDefault(go => go.name == name);
		}

		GameObject Target(string name)
		{
			GameObject go = Named(name);
			if (go == null) Engine.Print("no object named " + name);
			return go;
		}

		/// <summary>
		/// Objects without a collider, such as text, are aimed at by their position.
		/// </summary>
		static Vector3 Centre(GameObject go) { return go.collider != null ? go.collider.bounds.center : go.transform.position; }

		/// <summary>Turns the head (Android, through the orientation sensor) or the player camera (PC) so that the gaze ray meets NAME's collider at its centre.</summary>
		void Look(string name)
		{
			GameObject target = Target(name);
			if (target == null) return;
			// Head tracking starts (and recentres) in the first frame: a look waits for it.
			if (build == "android" && !VROne.VrHeadTracking.instance && UnityEngine.Object.FindObjectOfType<VROne.VrHeadTracking>()) Frames(1);
			var tracking = VROne.VrHeadTracking.instance;
			if (build == "android" && tracking)
			{
				// The right eye is the rig's MainCamera, so the gaze ray starts there; without it
				// the tracking object stands in.
				Vector3 eye = (GameObject.Find("VROneSDKEyeRight") ?? tracking.gameObject).transform.position;
				Quaternion wanted = Quaternion.LookRotation(Centre(target) - eye);
				Transform parent = tracking.transform.parent;
				// Taken into the parent's rotation, so a turned rig is allowed for.
				if (parent != null) wanted = Quaternion.Inverse(parent.rotation) * wanted;
				// VrHeadTracking shows the sensor's orientation relative to its last recentre.
				var initial = (Quaternion)typeof(VROne.VrHeadTracking).GetField("initialRotation", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tracking);
				HeadTrackingAndroid.orientation = initial * wanted;
			}
			else
			{
				Camera cam = Camera.main;
				// On PC the camera itself is turned; no frame runs here, so the next wait shows
				// the result.
				cam.transform.rotation = Quaternion.LookRotation(Centre(target) - cam.transform.position);
			}
		}

		/// <summary>A one-frame touch where NAME shows through the main camera.</summary>
		void Touch(string name)
		{
			GameObject target = Target(name);
			if (target == null) return;
			Vector3 p = Camera.main.WorldToScreenPoint(Centre(target));
			// z at or below 0 means the point is behind the camera; the rest keeps the touch
			// inside the screen's pixels.
			if (p.z <= 0 || p.x < 0 || p.y < 0 || p.x > Screen.width || p.y > Screen.height) { Engine.Print(name + " is not on the screen"); return; }
			Input.AddTouch(new Vector2(p.x, p.y));
			// The touch is added for the single frame run here.
			Frames(1);
		}

		void Peer(string args)
		{
			string[] words = args.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			// "NAME" adds a peer if it is absent, "NAME leave" removes it, "NAME turn YAW PITCH"
			// turns it; the yaw is words[2] and the pitch words[3], passed to Euler without
			// Build.Dir's negation.
			PhotonPlayer peer = PhotonNetwork.FindPeer(words[0]);
			if (words.Length == 1) { if (peer == null) PhotonNetwork.AddPeer(words[0]); return; }
			if (peer == null) { Engine.Print("no peer named " + words[0]); return; }
			if (words[1] == "leave") PhotonNetwork.RemovePeer(peer);
			else if (words[1] == "turn")
				PhotonNetwork.TurnPeer(peer, Quaternion.Euler(float.Parse(words[3], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), 0));
		}

		/// <summary>The VR One menu's click on a menu item: its condition first, its callbacks only when it shows.</summary>
		void Item(string name)
		{
			GameObject item = Target(name);
			if (item == null) return;
			MenuCondition condition = item.GetComponent<MenuCondition>();
			// An item without a condition always fires; one that doesn't test Show fires nothing.
			if (condition != null && condition.TestCondition() != MenuState.Show) return;
			// This includes the item's own callbacks as well as its children's.
			foreach (MenuCallback callback in item.GetComponentsInChildren<MenuCallback>()) callback.ReceiveMenuCallback();
		}

		void Film(string args)
		{
			// Three colour channels, as in "film 1 0 0" for red, which fill the film texture the
			// film light reads from.
			float[] c = args.Split(' ').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
			var film = UnityEngine.Object.FindObjectOfType<PNGfromRenterTexture>();
			if (film == null) { Engine.Print("nothing films the screen here"); return; }
			film.renderTex.Fill(new Color(c[0], c[1], c[2]));
		}

		/// <summary>One line of an object's state.</summary>
		public static string Show(string name)
		{
			GameObject go = Named(name);
			if (go == null) return "no object named " + name;
			// Every line starts "NAME: active=…", then position, angles and scale, then one field
			// group for each kind of component found.
			var s = new StringBuilder(name + ": active=" + go.activeInHierarchy);
			Transform t = go.transform;
			s.Append(" pos=" + V(t.position) + " rot=" + V(t.eulerAngles) + " scale=" + V(t.localScale));
			foreach (Component c in go.GetComponents<Component>())
			{
				if (c is SpriteRenderer) s.Append(" sprite=" + (((SpriteRenderer)c).sprite == null ? "none" : ((SpriteRenderer)c).sprite.name));
				if (c is Renderer)
				{
					Material m = ((Renderer)c).material;
					s.Append(" renderer=" + (((Renderer)c).enabled ? "on" : "off") + " color=" + m.color + " shader=" + m.shader.name
						+ " texScale=" + V(m.mainTextureScale) + " texOffset=" + V(m.mainTextureOffset) + " layer=" + ((Renderer)c).sortingLayerName);
				}
				if (c is TextMesh) s.Append(" text=\"" + ((TextMesh)c).text.Replace("\n", "\\n") + "\"");
				if (c is Collider) s.Append(" collider=" + (((Collider)c).enabled ? "on" : "off"));
				if (c is Light) s.Append(" light=" + ((Light)c).intensity.ToString("0.###", CultureInfo.InvariantCulture) + " lightColor=" + ((Light)c).color);
				if (c is AudioSource)
				{
					var a = (AudioSource)c;
					s.Append(" audio=" + (a.clip == null ? "none" : a.clip.name) + " playing=" + a.isPlaying + " plays=" + a.playCount + " volume=" + F(a.volume) + " loop=" + a.loop);
				}
				if (c is MediaPlayerCtrl)
				{
					var v = (MediaPlayerCtrl)c;
					s.Append(" video=" + v.GetCurrentState() + " position=" + v.GetSeekPosition() + " duration=" + v.GetDuration() + " volume=" + F(v.volume) + " file=" + v.loadedPath);
				}
				if (c is AVProWindowsMediaMovie)
				{
					AVProWindowsMedia m = ((AVProWindowsMediaMovie)c).MovieInstance;
					s.Append(" movie=" + (m == null ? "none" : m.Filename + " " + m.Width + "x" + m.Height));
				}
				if (c is VROneSDKHead) s.Append(" ipd=" + F(((VROneSDKHead)c).IPD) + " shift=" + F(((VROneSDKHead)c).ImageShift) + " view=" + ((VROneSDKHead)c).isVROneEnabled + " distortion=" + ((VROneSDKHead)c).isDistortionEnabled);
				if (c is MeshFilter) s.Append(" mesh=" + (((MeshFilter)c).mesh == null ? "none" : ((MeshFilter)c).mesh.name));
				if (c is Animator) s.Append(" animation=" + ((Animator)c).stateName);
				if (c is iTween.CameraFade) s.Append(" fade=" + F(((iTween.CameraFade)c).alpha));
				if (c is PhotonView) s.Append(" mine=" + ((PhotonView)c).isMine);
				if (c is DataContainer) s.Append(" movieFile=" + ((DataContainer)c).movieFile + " movieType=" + ((DataContainer)c).movieType);
				// Every Behaviour except Light also adds its type name and on or off, after its
				// own fields.
				if (c is Behaviour && !(c is Light)) s.Append(" " + c.GetType().Name + "=" + (((Behaviour)c).enabled ? "on" : "off"));
			}
			return s.ToString();
		}

		/// <summary>
		/// Up to four decimals in the invariant culture: 0.5 gives "0.5", 1 gives "1", 0.123456
		/// gives "0.1235".
		/// </summary>
		static string F(float f) { return f.ToString("0.####", CultureInfo.InvariantCulture); }
		static string V(Vector3 v) { return "(" + F(v.x) + "," + F(v.y) + "," + F(v.z) + ")"; }
		static string V(Vector2 v) { return "(" + F(v.x) + "," + F(v.y) + ")"; }
	}
}
