// The PC build's scene builders: the gaze playlist and the PC cinema. The gaze is the player
// camera's; targets sit 3 units from it in their own directions.
using UnityEngine;

namespace CinemaPlayer
{
	/// <summary>
	/// Builds the PC build's two levels, the gaze playlist and the PC cinema, as object trees that
	/// the scripts pick up by name or through public fields. Each builder makes a camera tagged
	/// MainCamera, adds its controller with placeholder art from Build.Art, and then hangs the gaze
	/// buttons under a "Computer" object so that they move and switch with it. Buttons are placed
	/// by yaw and pitch from the eye. Screen builds the mesh screens that ChangeScreenSize is
	/// given.
	/// </summary>
	static class PcScenes
	{
		/// <summary>
		/// Like Build.Gaze but 3 units out with a 0.5 by 0.3 collider; yaw 0, pitch 25 from the eye
		/// (0, 1.5, 0) gives about (0, 2.77, 2.72).
		/// </summary>
		static GameObject Gaze(string name, Transform parent, Vector3 eye, float yaw, float pitch)
		{
			return Build.Button(name, parent, eye + Build.Dir(yaw, pitch) * 3f, new Vector3(0.5f, 0.3f, 0.02f));
		}

		/// <summary>
		/// A new template on each call, so the playlist, the menu and ButtonSelect never share one
		/// hand object; Build.Prefab takes it out of the scene.
		/// </summary>
		static GameObject Hand()
		{
			GameObject hand = Build.Obj("Hand");
			hand.AddComponent<SpriteRenderer>();
			return Build.Prefab(hand);
		}

		public static void Playlist()
		{
			Vector3 eye = new Vector3(0, 1.5f, 0);
			GameObject cam = Build.Obj("Main Camera", null, eye);
			cam.AddComponent<Camera>().tag = "MainCamera";
			cam.AddComponent<AudioSource>();
			// Art only fills Sprite and AudioClip fields, so the GameObject fields set below are
			// not touched by it.
			PlaylistController playlist = Build.Art(cam.AddComponent<PlaylistController>());
			playlist.Hand = Hand();
			// Three units ahead, at the same distance as its buttons, which are its children.
			playlist.Computer = Build.Obj("Computer", null, eye + Vector3.forward * 3);
			playlist.TunnelLights = Build.Obj("TunnelLights", null, eye + Vector3.forward * 6);
			playlist.TunnelLights.AddComponent<Animator>();
			Build.Obj("File Browser", null, eye + Vector3.forward * 3);

			// The menu's cover: switched off by the first gaze that meets it.
			Build.Button("OVRPlayerController Menu", null, eye + Vector3.forward, new Vector3(10, 10, 0.02f));
			Gaze("pl_screen", playlist.Computer.transform, eye, 0, 25);
			// Power buttons at yaw -10, 0 and 10, pitch 10.
			for (int n = 1; n <= 3; n++) Gaze("power_btn" + n, playlist.Computer.transform, eye, -20 + 10 * n, 10);
			TextMesh[] titles = new TextMesh[4];
			for (int row = 1; row <= 4; row++)
			{
				// Row r sits at pitch 5 - 10r (-5, -15, -25, -35), its three buttons at yaw -38,
				// -26 and -14; each row's title is at yaw 20 on the same pitch.
				for (int n = 1; n <= 3; n++) Gaze("movie" + row + "_btn" + n, playlist.Computer.transform, eye, -50 + 12 * n, 5 - 10 * row);
				titles[row - 1] = Build.Text("movie" + row + "_text", playlist.Computer.transform, eye + Build.Dir(20, 5 - 10 * row) * 3f);
			}
			playlist.movie1_text = titles[0]; playlist.movie2_text = titles[1]; playlist.movie3_text = titles[2]; playlist.movie4_text = titles[3];

			AudioSource intro = Build.Audio("audio_intro");
			intro.clip = new AudioClip("intro");
			intro.loop = true;
			// Started while the level is built, so the loop is already playing before the first
			// frame runs.
			intro.Play();
			Build.Audio("audio_welcome");
			GameObject fade = Build.Obj("fadeSphere", null, eye);
			fade.AddComponent<MeshRenderer>().material.color = Color.black;
			fade.AddComponent<ScreenFadeInOut>();
			Build.Obj("Data Container").AddComponent<DataContainer>();
			Build.Obj("Tunnel", null, eye).AddComponent<RotateCamera>();
		}

		public static void PcCinema()
		{
			GameObject viewer = Build.Obj("Viewer");
			// Camera, menu cube, computer and MenuButton are all children of Viewer, so moving
			// Viewer carries the whole menu along.
			Build.Obj("Rows").AddComponent<ViewerJump>().viewer = viewer;
			Vector3 eye = Vector3.zero;
			GameObject cam = Build.Obj("Main Camera", viewer.transform, eye);
			cam.AddComponent<Camera>().tag = "MainCamera";
			MenuController menu = Build.Art(cam.AddComponent<MenuController>());
			menu.Hand = Hand();
			menu.Pointer = Build.Obj("Pointer", cam.transform, eye);
			menu.Pointer.AddComponent<SpriteRenderer>();
			cam.AddComponent<ButtonSelect>().Hand = Hand();

			// The menu moves with the viewer from row to row.
			Gaze("MenuCube", viewer.transform, eye, -20, -30);
			// Pause buttons fall at yaw -66, -56 and -46, reset buttons at -36, -26 and -16, all
			// at pitch 12.
			GameObject computer = menu.Computer = Build.Obj("Computer", viewer.transform, eye + Build.Dir(-40, 5) * 3f);
			Gaze("computer_screen", computer.transform, eye, -20, 25);
			for (int n = 1; n <= 3; n++)
			{
				Gaze("pause_but" + n, computer.transform, eye, -76 + 10 * n, 12);
				Gaze("reset_but" + n, computer.transform, eye, -46 + 10 * n, 12);
			}
			Gaze("reset_btn", computer.transform, eye, -76, 24);
			string[] audio = { "audio_0_btn", "audio_25_btn", "audio_50_btn", "audio_75_btn", "audio_100_btn" };
			// Volume steps at yaw -66 to -26, ten degrees apart, on pitch 0.
			for (int i = 0; i < audio.Length; i++) Gaze(audio[i], computer.transform, eye, -66 + 10 * i, 0);
			GameObject bar = Build.Button("volume_bar", computer.transform, eye + Build.Dir(-45, -14) * 3f, new Vector3(1.5f, 0.15f, 0.02f));
			// The slider gets no collider, so a gaze at it lands on the bar beneath.
			Build.Obj("volume_slider", computer.transform, bar.transform.position + new Vector3(0, 0.2f, 0)).AddComponent<SpriteRenderer>();
			menu.timeText = Build.Text("timeText", computer.transform, eye + Build.Dir(-40, 32) * 3f);
			// Built 3 units out by Gaze, then pulled in to 2 units along the same direction.
			Gaze("MenuButton", viewer.transform, eye, 30, -20).transform.position = eye + Build.Dir(30, -20) * 2f;

			AVProWindowsMediaMovie movie = Build.Obj("Movie").AddComponent<AVProWindowsMediaMovie>();
			movie._folder = "./movies";
			// Nothing loads at start; the folder is relative to the working directory.
			movie._loadOnStart = false;
			ChangeScreenSize screens = Build.Obj("Screens").AddComponent<ChangeScreenSize>();
			screens._movie = movie;
			screens.CinemaScreen_Left = Screen("CinemaScreen_Left", new Vector3(0, 5, 14), "squared");
			screens.CinemaScreen_Right = Screen("CinemaScreen_Right", new Vector3(0.3f, 5, 14), "squared");
			// Parked 50 units below the origin, away from the view.
			screens.CinemaScreenSquared = Screen("CinemaScreenSquared", new Vector3(0, -50, 0), "squared");
			screens.CinemaScreenCurved = Screen("CinemaScreenCurved", new Vector3(0, -50, 0), "curved");
		}

		/// <summary>
		/// A uniformly scaled screen carrying a mesh whose name is given by the caller, "squared"
		/// or "curved".
		/// </summary>
		static GameObject Screen(string name, Vector3 position, string mesh)
		{
			GameObject screen = Build.Obj(name, null, position);
			screen.AddComponent<MeshRenderer>();
			screen.AddComponent<MeshFilter>().mesh = new Mesh(mesh);
			screen.transform.localScale = new Vector3(19.1253f, 19.1253f, 19.1253f);
			return screen;
		}
	}
}
