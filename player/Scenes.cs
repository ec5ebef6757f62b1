// The Android build's scene builders. Each creates only what the scripts find by name or are given
// in public fields, with a box collider where a gaze or touch must land, laid out so that nothing
// stands in front of a target: touch targets face the main camera, gaze targets sit 2.5 units from
// the eye in their own directions (yaw, pitch). Yaw 0 is kept for the mini menu, which the locked
// view can only reach by pitch.
using System.Reflection;
using UnityEngine;
using VROne;

namespace CinemaPlayer
{
	/// <summary>
	/// Builds the Android build's levels. ResetStatics returns the scripts' statics to a fresh
	/// start. VersionCheck and AndroidMenu are flat scenes for touch, and the menu's buttons, help
	/// screen and file browser sit in one plane before a camera at z -5. SetupZone and Cinema share
	/// the VR rig made by Rig, which is built once and found again on later loads. Cinema builds
	/// the screens, the gaze and mini menus, the lit room, subtitles, loader, film lights,
	/// multiplayer avatars and menu items, then adds one of three movie pickers through Picker.
	/// </summary>
	static class Scenes
	{
		/// <summary>Where the setup zone and the cinema pin the viewer (the scripts' own values).</summary>
		static readonly Vector3 SetupZoneViewer = new Vector3(4.943966f, 0, 0);
		/// <summary>
		/// Used both for the rig's first position and as the eye that all cinema gaze targets are
		/// placed from.
		/// </summary>
		static readonly Vector3 CinemaViewer = new Vector3(-1.26884f, 2.308321f, -4.733445f);

		/// <summary>The scripts' static state, as a fresh start of the app has it.</summary>
		public static void ResetStatics()
		{
			// New lists and values, so that seats and names left by an earlier Player aren't
			// carried over.
			MultiplayerConnection.playerNames = new System.Collections.Generic.List<string>();
			MultiplayerConnection.SeatCoordinates = new System.Collections.Generic.List<Vector3>();
			MultiplayerConnection.foundValue = "none";
			MultiplayerConnection.connectedToPhoton = false;
			ChangeScreenSize.ScreenMode = "squared";
			VrHeadTracking.killInstance();
			MainMenuController.Instance = null;
			VRCursor.instance = null;
			// The field is private and static, so it is cleared by reflection.
			typeof(VROneSDK).GetField("_sharedInstance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		}

		public static void VersionCheck()
		{
			Build.Obj("Main Camera").AddComponent<Camera>().tag = "MainCamera";
			Build.Obj("Version Check").AddComponent<VersionCheck>();
		}

		public static void AndroidMenu()
		{
			// Five units behind the z 0 plane where all the buttons lie, facing them.
			Camera cam = Build.Obj("Main Camera", null, new Vector3(0, 0, -5)).AddComponent<Camera>();
			cam.tag = "MainCamera";
			GameObject buttons = Build.Obj("MenuButtons");
			MainMenuController menu = Build.Art(buttons.AddComponent<MainMenuController>());
			menu.MainCamera = cam;
			menu.MenuButtons = buttons;
			menu.BackgroundMovie = Build.Obj("Background Movie").AddComponent<MediaPlayerCtrlSingle>();
			menu.MenuMovie = Build.Obj("Menu Movie").AddComponent<MediaPlayerCtrlSingle>();
			menu.HelpScreen = Build.Obj("HelpScreen", null, new Vector3(0, 11, 1)).AddComponent<MediaPlayerCtrlSingle>();
			menu.LoadCinemaScreen = Build.Obj("LoadCinemaScreen").AddComponent<MediaPlayerCtrlSingle>();
			menu.LoadOptionsScreen = Build.Obj("LoadOptionsScreen", null, new Vector3(0, -11, 1)).AddComponent<MediaPlayerCtrlSingle>();
			Build.Audio("Beep Sound 2");
			Build.Audio("Background Music 2");
			Build.Audio("Select Sound 2");
			Build.Obj("AdMob").AddComponent<GoogleMobileAdsDemoScript>();
			Build.Obj("Data Container").AddComponent<DataContainer>();

			// The main screen, the help screen 11 above it; the file browser 11 to the left.
			Vector3 size = new Vector3(1.2f, 0.6f, 0.05f);
			string[] main = { "cinema_btn", "play_btn", "options_btn", "help_btn", "drivein1_btn", "quit_btn", "ocean1_btn" };
			// Column i % 4, row 1 for the first four: cinema_btn (-3,1), play_btn (-1,1),
			// options_btn (1,1), help_btn (3,1), then drivein1_btn (-3,-1), quit_btn (-1,-1) and
			// ocean1_btn (1,-1); 1.2 wide buttons 2 apart leave 0.8 gaps.
			for (int i = 0; i < main.Length; i++) Build.Button(main[i], buttons.transform, new Vector3(-3 + 2 * (i % 4), i < 4 ? 1 : -1, 0), size);
			string[] help = { "help_rate_btn", "help_guide_btn", "drivein2_btn", "ocean2_btn" };
			// A row at y 12 and the back button at 9.5, either side of HelpScreen at y 11.
			for (int i = 0; i < help.Length; i++) Build.Button(help[i], buttons.transform, new Vector3(-3 + 2 * i, 12, 0), size);
			Build.Button("help_back_btn", buttons.transform, new Vector3(0, 9.5f, 0), size);

			GameObject browser = Build.Obj("File Browser", null, new Vector3(-11, 0, 0));
			// The browser sits at x -11; its buttons are given world positions around it.
			Build.Art(browser.AddComponent<FileBrowser2D>()).MainCamera = cam;
			Build.Button("scroll_up_btn", browser.transform, new Vector3(-8, 1, 0), size);
			Build.Button("scroll_down_btn", browser.transform, new Vector3(-8, -1, 0), size);
			Build.Button("scroll_left_btn", browser.transform, new Vector3(-14, 0, 0), size);
			Build.Button("scroll_right_btn", browser.transform, new Vector3(-10, -2.2f, 0), size);
			// Slots run from y 1.5 for slot 1 down to -2.1 for slot 7, 0.6 apart.
			for (int i = 1; i <= 7; i++) Build.Text("slot" + i + "_txt", browser.transform, new Vector3(-11, 2.1f - 0.6f * i, 0));

			Build.Obj("Menu Sphere", null, new Vector3(0, 0, 20)).AddComponent<RotateMenuSphere>();
			MenuSphereAni pulse = Build.Obj("Menu Spheres", null, new Vector3(0, -3, 20)).AddComponent<MenuSphereAni>();
			GameObject[] spheres = new GameObject[5];
			for (int i = 0; i < 5; i++)
			{
				// x from -4 to 4, on the parent's y and z.
				spheres[i] = Build.Obj("sphere" + (i + 1), pulse.transform, new Vector3(-4 + 2 * i, -3, 20));
				spheres[i].transform.localScale = new Vector3(2.54f, 2.54f, 2.54f);
			}
			pulse.sphere1 = spheres[0]; pulse.sphere2 = spheres[1]; pulse.sphere3 = spheres[2]; pulse.sphere4 = spheres[3]; pulse.sphere5 = spheres[4];
		}

		/// <summary>The VR One rig: VROneSDK with its head, eyes and gaze cursor; one object kept across loads.</summary>
		static GameObject Rig(Vector3 viewer)
		{
			// An existing rig is returned unchanged, so the viewer position is used only when the
			// rig is first built.
			GameObject kept = GameObject.Find("VROneSDK");
			if (kept != null) return kept;
			GameObject rig = Build.Obj("VROneSDK", null, viewer);
			rig.AddComponent<VROneSDK>();
			rig.AddComponent<BlackSmearCorrection>();
			rig.AddComponent<BlackSmearCorrectionSetupZone>();
			GameObject head = Build.Obj("VROneSDKHead", rig.transform, viewer);
			head.AddComponent<VROneSDKHead>();
			head.AddComponent<VrHeadTracking>();
			Build.Obj("VROneSDKEyeLeft", head.transform, viewer).AddComponent<Camera>();
			// Tagged MainCamera so that Camera.main, Touch and Look use the right eye.
			Build.Obj("VROneSDKEyeRight", head.transform, viewer).AddComponent<Camera>().tag = "MainCamera";
			// The cursor sits 2 units ahead of the eye, under the head, so it turns with it.
			Build.Obj("VRCursor", head.transform, viewer + new Vector3(0, 0, 2)).AddComponent<VRCursor>();
			return rig;
		}

		public static void SetupZone()
		{
			Rig(SetupZoneViewer);
			Vector3 eye = SetupZoneViewer;
			GameObject zone = Build.Obj("Setup Zone");
			SetupZoneController setup = Build.Art(zone.AddComponent<SetupZoneController>());
			// A plain scene object here, not a template as on PC.
			setup.Hand = Build.Obj("Hand", null, eye);
			setup.Pointer = Build.Obj("Pointer", zone.transform, eye);
			setup.Pointer.AddComponent<SpriteRenderer>();
			setup.Computer = Build.Obj("Computer", null, eye + Vector3.forward * 2.5f);
			Build.Gaze("Settings Screen", setup.Computer.transform, eye, 0, 25);
			Build.Gaze("save_btn", setup.Computer.transform, eye, 0, -25);
			for (int n = 1; n <= 10; n++)
			{
				// Yaw runs from -44 for n = 1 to 28 for n = 10; a 0.25 wide collider at 2.5 units
				// spans about 5.7°, so 8° steps leave gaps, and the size and ipd rows sit 16°
				// apart.
				Build.Gaze("size_btn" + n, setup.Computer.transform, eye, -44 + 8 * (n - 1), 8);
				Build.Gaze("ipd_btn" + n, setup.Computer.transform, eye, -44 + 8 * (n - 1), -8);
			}
			Build.Obj("Universe", null, eye).AddComponent<RotateUniverse>();
			VROneSDKDemoRotate demo = Build.Obj("Demo Logo", null, eye + new Vector3(0, 3, 4)).AddComponent<VROneSDKDemoRotate>();
			demo.Pivot = new Vector3(0, 0, 1);
			Build.Obj("Auto Reset").AddComponent<AutoResetMenu>();
		}

		/// <summary>The cinema, with one of the three movie pickers.</summary>
		public static void Cinema(string picker)
		{
			Rig(CinemaViewer);
			Vector3 eye = CinemaViewer;
			MediaPlayerCtrl video = Build.Obj("Movie Player").AddComponent<MediaPlayerCtrl>();

			// Both eye screens share one position; the background sits half a unit behind them.
			GameObject screenLeft = Build.Obj("CinemaScreen_Left", null, new Vector3(0, 5, 12));
			GameObject screenRight = Build.Obj("CinemaScreen_Right", null, new Vector3(0, 5, 12));
			GameObject screenBG = Build.Obj("cinema_screen_background", null, new Vector3(0, 5, 12.5f));
			foreach (GameObject s in new[] { screenLeft, screenRight, screenBG })
			{
				s.AddComponent<MeshRenderer>();
				// Width over height is 19.1253 / 10.76, about 1.78, a 16:9 screen.
				s.transform.localScale = new Vector3(19.1253f, 10.76f, 19.1253f);
			}

			// The gaze menu on the head that follows the right eye.
			GameObject head = Build.Obj("Head", null, eye);
			MenuController2 menu = Build.Art(head.AddComponent<MenuController2>());
			menu.MediaPlayer = video;
			menu.screenLeft = screenLeft;
			menu.screenRight = screenRight;
			menu.screenBG = screenBG;
			menu.Hand = Build.Obj("Hand", null, eye);
			menu.Pointer = Build.Obj("Pointer", head.transform, eye);
			menu.Pointer.AddComponent<SpriteRenderer>();
			menu.Chairs = Build.Obj("Chairs", null, eye - Vector3.up);
			// Left unparented, so it stays put while the head turns.
			menu.MenuCube = Build.Gaze("MenuCube", null, eye, -20, -30);
			GameObject computer = menu.Computer = Build.Obj("Computer", null, eye + Build.Dir(-40, 5) * 2.5f);
			Build.Gaze("computer_screen", computer.transform, eye, -20, 25);
			string[] top = { "pause_but", "play_but", "forward_but", "fastforward_but", "rewind_but", "fastrewind_but", "2dmode_but" };
			string[] middle = { "lights_but", "void_but", "subtitles_but", "chairs_but", "rotation_but", "exit_but" };
			string[] audio = { "audio_0_btn", "audio_25_btn", "audio_50_btn", "audio_75_btn", "audio_100_btn" };
			GameObject[] topButtons = new GameObject[top.Length], middleButtons = new GameObject[middle.Length];
			// Columns step 8° from yaw -68: the top row ends at -20, the middle at -28, the audio
			// row at -36, on pitches 15, 5 and -5.
			for (int i = 0; i < top.Length; i++) topButtons[i] = Build.Gaze(top[i], computer.transform, eye, -68 + 8 * i, 15);
			for (int i = 0; i < middle.Length; i++) middleButtons[i] = Build.Gaze(middle[i], computer.transform, eye, -68 + 8 * i, 5);
			for (int i = 0; i < audio.Length; i++) Build.Gaze(audio[i], computer.transform, eye, -68 + 8 * i, -5);
			menu.Pause_btn = topButtons[0]; menu.Play_btn = topButtons[1]; menu.Forward_btn = topButtons[2]; menu.FastForward_btn = topButtons[3];
			menu.Rewind_btn = topButtons[4]; menu.FastRewind_btn = topButtons[5]; menu.Mode_btn = topButtons[6];
			menu.Lights_btn = middleButtons[0]; menu.Void_btn = middleButtons[1]; menu.Subtitles_btn = middleButtons[2];
			menu.Chairs_btn = middleButtons[3]; menu.Rotation_btn = middleButtons[4]; menu.Exit_btn = middleButtons[5];
			// Below the audio row at pitch -16, with a wider collider than a button.
			GameObject volumeBar = Build.Button("volume_bar", computer.transform, eye + Build.Dir(-45, -16) * 2.5f, new Vector3(1f, 0.1f, 0.02f));
			GameObject slider = Build.Obj("volume_slider", computer.transform, volumeBar.transform.position + new Vector3(0, 0.1f, 0));
			slider.AddComponent<SpriteRenderer>();
			menu.timeText = Build.Text("timeText", computer.transform, eye + Build.Dir(-40, 30) * 2.5f);
			menu.dateText = Build.Text("dateText", computer.transform, eye + Build.Dir(-30, 30) * 2.5f);

			// The mini menu: its script on the head (its ray is the gaze), its targets straight ahead.
			GameObject mini = Build.Obj("mini_panel", head.transform, eye);
			menu.MiniComputer = mini;
			MiniMenuController miniMenu = Build.Art(mini.AddComponent<MiniMenuController>());
			miniMenu.MediaPlayer = video;
			// The mini menu keeps its own hand and pointer, apart from the main menu's.
			miniMenu.Hand2 = Build.Obj("Hand2", null, eye);
			miniMenu.Pointer2 = Build.Obj("Pointer2", mini.transform, eye);
			miniMenu.Pointer2.AddComponent<SpriteRenderer>();
			Build.Gaze("BallCube", null, eye, 0, 30);
			// Straight ahead at yaw 0; its targets step down by 8° from pitch -5 to -37 so the
			// locked view reaches them by pitch alone.
			GameObject computer2 = miniMenu.Computer2 = Build.Obj("mini_computer", null, eye + Build.Dir(0, -20) * 2.5f);
			Build.Gaze("mini_computer_screen", computer2.transform, eye, 0, -5);
			miniMenu.Pause_btn = Build.Gaze("pause2_but", computer2.transform, eye, 0, -13);
			miniMenu.Play_btn = Build.Gaze("play2_but", computer2.transform, eye, 0, -21);
			miniMenu.Chairs_btn = Build.Gaze("chairs2_but", computer2.transform, eye, 0, -29);
			miniMenu.Rotation_btn = Build.Gaze("rotation2_but", computer2.transform, eye, 0, -37);

			// What the lights button shows and hides.
			string[] set = { "Projector", "Projection Color Cube", "Projection Plane", "MT_wall_lamps", "MT_backroom", "MT_Cinema Entrance",
				"MT_Front Entrance", "MT_seats", "MT_speakers", "MT_theatercamera", "MT_theaterroom", "MT_theaterstairs", "mt_viewer_v2" };
			// Renderers only, with no colliders, so none of these can catch a gaze ray.
			foreach (string name in set) Build.Obj(name, null, new Vector3(0, 0, 5)).AddComponent<MeshRenderer>();
			GameObject lightshaft = Build.Obj("MT_lightshaft", null, new Vector3(0, 6, -8));
			lightshaft.AddComponent<MeshRenderer>();
			Build.Obj("Projector Light", null, new Vector3(0, 6, -10)).AddComponent<Light>();

			// Subtitles, above the projector's subtitle position; the text drawn in front.
			Build.Obj("SubtitlePosition", null, new Vector3(0, 1, 11));
			GameObject subtitles = Build.Obj("SubtitleComputer", null, new Vector3(0, 2.55f, 11));
			subtitles.AddComponent<SubtitleController>().MediaPlayer = video;
			Build.Text("SubtitleText", subtitles.transform, new Vector3(0, 2.55f, 11)).gameObject.AddComponent<TextinFront>();
			Build.Text("SubtitleTextShd", subtitles.transform, new Vector3(0.02f, 2.53f, 11.01f));

			DataLoader loader = Build.Obj("Data Loader").AddComponent<DataLoader>();
			loader.MediaPlayer = video;
			loader.Head = head;
			loader.CinemaScreen_Left = screenLeft;
			loader.CinemaScreen_Right = screenRight;

			// The lights that follow the film.
			PNGfromRenterTexture film = Build.Obj("Film Light").AddComponent<PNGfromRenterTexture>();
			// 64 by 64 and filled by the film command.
			film.renderTex = new RenderTexture(64, 64, 0);
			film.audienceLight = Build.Obj("Audience Light").AddComponent<Light>();
			film.dynLight = Build.Obj("Dynamic Light").AddComponent<Light>();
			// Found by name, so the light set built above must already exist.
			film.projectionPlane = GameObject.Find("Projection Plane");
			film.colorCube = GameObject.Find("Projection Color Cube");
			film.cineveo_left = Build.Obj("logo_left", null, new Vector3(-8, 3, 0));
			film.cineveo_left.AddComponent<MeshRenderer>();
			film.cineveo_right = Build.Obj("logo_right", null, new Vector3(8, 3, 0));
			film.cineveo_right.AddComponent<MeshRenderer>();
			film.lightshaft = lightshaft;
			film.movieCamera = Build.Obj("Movie Camera", null, new Vector3(0, 5, 11));
			film.movieCamera.AddComponent<Camera>();
			film.lamp7_light1_left = Build.Obj("lamp7_light1_left", null, new Vector3(-8, 3, -2)).AddComponent<Light>();
			film.lamp7_light2_left = Build.Obj("lamp7_light2_left", null, new Vector3(-8, 3, 2)).AddComponent<Light>();

			// The shared audience and the avatars that PhotonNetwork.Instantiate spawns.
			Build.Obj("Multiplayer").AddComponent<MultiplayerConnection>();
			// Three avatar templates, keyed by name in PhotonNetwork.prefabs.
			for (int n = 1; n <= 3; n++) PhotonNetwork.prefabs["SittingViewer" + n] = SittingViewer("SittingViewer" + n);
			PhotonNetwork.peerSeat = p =>
			{
				int seat;
				// A peer named "2" sits at SeatCoordinates[1] when at least two seats are known;
				// other names and seats out of range go to the origin.
				return int.TryParse(p.name, out seat) && seat >= 1 && seat <= MultiplayerConnection.SeatCoordinates.Count ? MultiplayerConnection.SeatCoordinates[seat - 1] : Vector3.zero;
			};

			// The VR One menu's items: recentre with a countdown icon, and the companion app.
			GameObject recenter = Build.Obj("Recenter Icon");
			recenter.AddComponent<Recenter>().text = Build.Text("Countdown", recenter.transform, Vector3.zero);
			// Made a template only after its Countdown text is attached, so every copy carries
			// one.
			Build.Obj("Recenter Item").AddComponent<CursorAttachment>().recenterPrefab = Build.Prefab(recenter);
			GameObject app = Build.Obj("Media App Item");
			app.AddComponent<OpenUrlTest>();
			app.AddComponent<OpenUrl>();
			// The picker is added last, once the head and video player exist.
			Build.Obj("Auto Reset").AddComponent<AutoResetTheme>();

			Picker(picker, head, video, eye);
		}

		static GameObject SittingViewer(string name)
		{
			GameObject avatar = Build.Obj(name);
			avatar.AddComponent<MeshRenderer>();
			GameObject avatarHead = Build.Obj("Head", avatar.transform, new Vector3(0, 0.8f, 0));
			avatarHead.AddComponent<MeshRenderer>();
			// Off in the template, so each copy starts with MoveHead off.
			avatarHead.AddComponent<MoveHead>().enabled = false;
			NetworkCharacter character = avatar.AddComponent<NetworkCharacter>();
			character.head = avatarHead;
			// The view observes NetworkCharacter, the component that holds the avatar's head.
			avatar.AddComponent<PhotonView>().observed = character;
			return Build.Prefab(avatar);
		}

		/// <summary>The movie picker on the head (its ray is the gaze), its targets to the right.</summary>
		static void Picker(string picker, GameObject head, MediaPlayerCtrl video, Vector3 eye)
		{
			// The picker's targets sit to the right, from yaw 20 to 52, away from the main menu on
			// the left.
			GameObject holder = Build.Obj("Picker", head.transform, eye);
			GameObject hand = Build.Obj("Hand1", null, eye);
			GameObject pointer = Build.Obj("Pointer1", holder.transform, eye);
			pointer.AddComponent<SpriteRenderer>();
			GameObject popcorn = Build.Gaze("PopcornCube", null, eye, 30, -30);
			GameObject computer = Build.Obj("Computer1", null, eye + Build.Dir(36, 5) * 2.5f);
			computer.AddComponent<SpriteRenderer>();
			// Any name other than the first two gets the demo picker.
			if (picker == "FileBrowser3D")
			{
				FileBrowser3D browser = Build.Art(holder.AddComponent<FileBrowser3D>());
				browser.Hand1 = hand; browser.Computer1 = computer; browser.Pointer1 = pointer; browser.PopcornCube = popcorn;
				Build.Audio("Beep Sound");
				Build.Audio("Select Sound");
				Build.Gaze("vrfilebrowser_screen", computer.transform, eye, 40, 22);
				Build.Gaze("scroll_up_btn", computer.transform, eye, 32, 12);
				Build.Gaze("scroll_down_btn", computer.transform, eye, 32, -4);
				Build.Gaze("scroll_left_btn", computer.transform, eye, 24, 4);
				Build.Gaze("scroll_right_btn", computer.transform, eye, 40, 4);
				// Slot texts at yaw 52, pitch 12 for slot 1 down to -12 for slot 7.
				for (int i = 1; i <= 7; i++) Build.Text("slot" + i + "_txt", computer.transform, eye + Build.Dir(52, 16 - 4 * i) * 2.5f);
			}
			else if (picker == "SelectionController")
			{
				SelectionController selection = Build.Art(holder.AddComponent<SelectionController>());
				selection.MediaPlayer = video;
				selection.Hand1 = hand; selection.Computer1 = computer; selection.Pointer1 = pointer;
				Build.Gaze("selection_screen", computer.transform, eye, 40, 22);
				GameObject[] files = new GameObject[5];
				for (int i = 0; i < 5; i++)
				{
					// File buttons at yaw 20 to 52 on pitch 4, each label 6° above its button.
					files[i] = Build.Gaze("file" + (i + 1) + "_but", computer.transform, eye, 20 + 8 * i, 4);
					Build.Text("file" + (i + 1) + "_text", computer.transform, eye + Build.Dir(20 + 8 * i, 10) * 2.5f);
				}
				selection.file1_btn = files[0]; selection.file2_btn = files[1]; selection.file3_btn = files[2]; selection.file4_btn = files[3]; selection.file5_btn = files[4];
			}
			else
			{
				SelectionControllerDemo demo = Build.Art(holder.AddComponent<SelectionControllerDemo>());
				demo.Hand1 = hand; demo.Computer1 = computer; demo.Pointer1 = pointer;
				Build.Gaze("selection_screen", computer.transform, eye, 40, 22);
				Build.Gaze("upgrade_but", computer.transform, eye, 32, 4);
			}
		}
	}
}
