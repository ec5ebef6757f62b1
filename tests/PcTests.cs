/*
 * Drives the PC build. Pc makes a Temp folder whose movies subfolder holds the named files:
 * header-only MP4s for .mp4 names and one-character text files otherwise. It then makes that
 * folder the current directory and starts a "pc" Session, so ./movies paths resolve there. Buttons
 * work as three-gaze sequences: PowerOn looks at power_btn1, 2 and 3 in turn, and a movie slot
 * starts the same way through its _btn1 to _btn3. PcCinema powers on and opens slot 1, and the
 * cinema tests start from there. Each test deletes its folder after disposing its Session.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace CinemaTests
{
	public class PcTests
	{
		/// <summary>
		/// The null-conditional gives null when no sprite is set, and a caller below treats that as
		/// button_off.
		/// </summary>
		static string Sprite(Session s, string name) { return s.Get<SpriteRenderer>(name).sprite?.name; }
		static string Text(Session s, string name) { return s.Get<TextMesh>(name).text; }
		static Vector3 Scale(Session s, string name) { return CinemaPlayer.Player.Named(name).transform.localScale; }

		/// <summary>The PC build started in a folder of its own, whose ./movies holds the files named.</summary>
		static Session Pc(string level, out string dir, params string[] movies)
		{
			dir = Session.Temp();
			Directory.CreateDirectory(Path.Combine(dir, "movies"));
			foreach (string m in movies)
				if (m.EndsWith(".mp4")) Media.Mp4(Path.Combine(dir, "movies", m), 60); else File.WriteAllText(Path.Combine(dir, "movies", m), "x");
			Directory.SetCurrentDirectory(dir);
			return new Session("pc", level);
		}

		/// <summary>
		/// The sequence ends with a 2.5 second wait before any slot is looked at.
		/// </summary>
		static void PowerOn(Session s) { s.Run("wait 0.1", "look power_btn1", "wait 0.2", "look power_btn2", "wait 0.2", "look power_btn3", "wait 2.5"); }

		[Fact]
		public void TheChosenPlaylistMovieOpensInThePcCinemaAtItsAspectRatio()
		{
			string dir;
			using (var s = Pc(null, out dir, "holiday_video.mp4"))
			{
				PowerOn(s);
				// Slot 1 opens pcCinema, and the log shows the 1280x720 size from the MP4 header.
				// The screen height is 19.1253 divided by 1280/720, about 10.758, and both screens
				// share the same scale and position.
				var lines = s.Run("look movie1_btn1", "wait 0.2", "look movie1_btn2", "wait 0.2", "look movie1_btn3", "wait 5");
				Assert.Contains("Loaded level 1 pcCinema", lines);
				Assert.Contains("AVProWindowsMedia: opened ./movies/holiday_video.mp4 1280x720", lines);
				Assert.Equal(19.1253f / (1280f / 720f), Scale(s, "CinemaScreen_Left").y, 3);
				Assert.Equal(Scale(s, "CinemaScreen_Left"), Scale(s, "CinemaScreen_Right"));
				Assert.Equal(CinemaPlayer.Player.Named("CinemaScreen_Left").transform.localPosition, CinemaPlayer.Player.Named("CinemaScreen_Right").transform.localPosition);
			}
			Directory.Delete(dir, true);
		}

		[Fact]
		public void PowerButtonsLightOnlyInOrderAndGoOutAfterThreeSeconds()
		{
			string dir;
			using (var s = Pc(null, out dir))
			{
				// Looking at power_btn2 first lights nothing. Only the order 1 then 2 lights both,
				// and 3 seconds away puts both out.
				s.Run("wait 0.1", "look power_btn2", "wait 0.2");
				Assert.Equal("button_off", Sprite(s, "power_btn2") ?? "button_off");
				s.Run("look power_btn1", "wait 0.2", "look power_btn2", "wait 0.2");
				Assert.Equal(new[] { "button_on", "button_on" }, new[] { Sprite(s, "power_btn1"), Sprite(s, "power_btn2") });
				s.Run("look pl_screen", "wait 3");
				Assert.Equal(new[] { "button_off", "button_off" }, new[] { Sprite(s, "power_btn1"), Sprite(s, "power_btn2") });
				Assert.Contains("Quit", s.Run("key Escape"));
			}
			Directory.Delete(dir, true);
		}

		[Fact]
		public void PowerOnListsTheMoviesAndAnEmptySlotStartsNothing()
		{
			string dir;
			// Titles are upper-cased and cut to 13 characters, so a_very_long_movie_name.mkv shows
			// as A_VERY_LONG_M. notes.txt is left out, and the two unused slots read <EMPTY>.
			using (var s = Pc(null, out dir, "a_very_long_movie_name.mkv", "notes.txt", "clip.MOV"))
			{
				PowerOn(s);
				Assert.Contains("active=False", s.Show("power_btn1"));
				Assert.Contains("animation=tunnel_lights_ani", s.Show("TunnelLights"));
				Assert.Equal("ml_screen", Sprite(s, "pl_screen"));
				Assert.Contains("audio=selectmovie playing=True", s.Show("audio_welcome"));
				var titles = new[] { "movie1_text", "movie2_text", "movie3_text", "movie4_text" }.Select(n => Text(s, n)).ToList();
				Assert.Equal(new[] { "<EMPTY>", "<EMPTY>", "A_VERY_LONG_M", "CLIP.MOV" }, titles.OrderBy(t => t));
				// IndexOf gives the zero-based index of the first empty slot. Adding one gives the
				// number used in the button names.
				int empty = titles.IndexOf("<EMPTY>") + 1;
				var lines = s.Run("look movie" + empty + "_btn1", "wait 0.2", "look movie" + empty + "_btn2", "wait 0.2", "look movie" + empty + "_btn3", "wait 4");
				// Triggering an empty slot loads no level, and audio_intro plays.
				Assert.DoesNotContain(lines, l => l.StartsWith("Loaded level"));
				Assert.Contains("playing=True", s.Show("audio_intro"));
			}
			Directory.Delete(dir, true);
		}

		[Fact]
		public void TheFadeClearsAtStartAndEndSceneFadesToBlackThenLoadsOnce()
		{
			string dir;
			using (var s = Pc(null, out dir))
			{
				// The fade sphere is partly transparent after one second and disabled by ten.
				// EndScene re-enables it and fades toward opaque, then loads pcCinema exactly once
				// within three more seconds.
				var fade = s.Get<Renderer>("fadeSphere");
				s.Run("wait 1");
				Assert.InRange(fade.material.color.a, 0.2f, 0.9f);
				s.Run("wait 9");
				Assert.False(fade.enabled);
				s.Get<ScreenFadeInOut>("fadeSphere").EndScene();
				s.Run("wait 1");
				Assert.True(fade.enabled);
				Assert.InRange(fade.material.color.a, 0.3f, 0.995f);
				var lines = s.Run("wait 3");
				Assert.Single(lines, "Loaded level 1 pcCinema");
			}
			Directory.Delete(dir, true);
		}

		[Fact]
		public void PowerUpListsEmptySlotsWithoutAMoviesFolderAndSurvivesARepeatedFirstButton()
		{
			string dir;
			using (var s = Pc(null, out dir))
			{
				// The movies folder is removed before power-up, and power_btn1 is looked at again
				// in the middle of the sequence. Neither event may throw, and the slots read
				// <EMPTY> with colliders on.
				Directory.Delete(Path.Combine(dir, "movies"));
				var lines = s.Run("wait 0.1", "look power_btn1", "wait 0.2", "look power_btn2", "wait 0.2", "look power_btn3", "wait 1.2", "look power_btn1", "wait 1", "look pl_screen", "wait 4");
				Assert.DoesNotContain(lines, l => l.StartsWith("Exception"));
				Assert.Equal("<EMPTY>", Text(s, "movie1_text"));
				Assert.Contains("collider=on", s.Show("movie1_btn1"));
				// An empty slot's first button lights and then goes back off 3.5 seconds after the
				// gaze leaves it.
				s.Run("look movie1_btn1", "wait 0.2", "look pl_screen", "wait 3.5");
				Assert.Equal("button_off", Sprite(s, "movie1_btn1"));
			}
			Directory.Delete(dir, true);
		}

		/// <summary>
		/// Slot 1 holds film.mp4 at 1280x720, so the height checks below divide by 1280/720.
		/// </summary>
		static Session PcCinema(out string dir)
		{
			var s = Pc(null, out dir, "film.mp4");
			PowerOn(s);
			s.Run("look movie1_btn1", "wait 0.2", "look movie1_btn2", "wait 0.2", "look movie1_btn3", "wait 4");
			return s;
		}

		[Fact]
		public void TheFKeysAndSSetTheScreenLayouts()
		{
			string dir;
			using (var s = PcCinema(out dir))
			{
				// F2 splits the texture over-under at full height over ratio. F3 and F5 halve the
				// height to 19.1253/2. F4 splits it side by side at height over ratio.
				float ratio = 1280f / 720f;
				Transform left = CinemaPlayer.Player.Named("CinemaScreen_Left").transform;
				Material l = s.Get<Renderer>("CinemaScreen_Left").material, r = s.Get<Renderer>("CinemaScreen_Right").material;
				Vector3 home = left.position;
				s.Run("key F2");
				Assert.Equal(new[] { 1f, 0.5f, 0f, 0.5f, 0f }, new[] { l.mainTextureScale.x, l.mainTextureScale.y, l.mainTextureOffset.x, l.mainTextureOffset.y, r.mainTextureOffset.y });
				Assert.Equal(19.1253f / ratio, left.localScale.y, 3);
				s.Run("key F3");
				Assert.Equal(19.1253f / 2, left.localScale.y, 3);
				s.Run("key F4");
				Assert.Equal(new[] { 0.5f, 1f, 0.5f, 0f }, new[] { r.mainTextureScale.x, r.mainTextureScale.y, r.mainTextureOffset.x, l.mainTextureOffset.x });
				Assert.Equal(19.1253f / ratio, left.localScale.y, 3);
				s.Run("key F5");
				Assert.Equal(19.1253f / 2, left.localScale.y, 3);
				string squaredMesh = s.Get<MeshFilter>("CinemaScreen_Left").mesh.name;
				// S switches to curved: 0.6 lower, z 7.6, 21 wide, 21/ratio high and 0.01 deep,
				// with the full texture. In this mode the F keys scale from 21 instead of 19.1253.
				s.Run("key S");
				Assert.Equal("curved", ChangeScreenSize.ScreenMode);
				Assert.Equal(new[] { home.y - 0.6f, 7.6f, 21f, 21f / ratio, 0.01f }, new[] { left.position.y, left.position.z, left.localScale.x, left.localScale.y, left.localScale.z });
				Assert.Equal(new Vector2(1, 1), l.mainTextureScale);
				s.Run("key F3");
				Assert.Equal(21f / 2, left.localScale.y, 3);
				s.Run("key F1");
				Assert.Equal(21f / ratio, left.localScale.y, 3);
				string curvedMesh = s.Get<MeshFilter>("CinemaScreen_Left").mesh.name;
				// S again returns to squared: the home position, a height of 19.1253/ratio, and a
				// mesh different from the curved one.
				s.Run("key S");
				Assert.Equal("squared", ChangeScreenSize.ScreenMode);
				Assert.Equal(home, left.position);
				Assert.Equal(19.1253f / ratio, left.localScale.y, 3);
				Assert.NotEqual(curvedMesh, s.Get<MeshFilter>("CinemaScreen_Left").mesh.name);
				// Backspace loads the playlist as level 0, and Escape then quits.
				var lines = s.Run("key Backspace");
				Assert.Contains("Loaded level 0 playlist", lines);
				Assert.Contains("Quit", s.Run("wait 0.1", "key Escape"));
				Assert.NotNull(squaredMesh);
			}
			Directory.Delete(dir, true);
		}

		[Fact]
		public void TheMenuShowsLightsItsSequencesAndSetsTheSlider()
		{
			string dir;
			using (var s = PcCinema(out dir))
			{
				// In the PC cinema all five audio buttons start lit.
				Assert.All(new[] { "audio_0_btn", "audio_25_btn", "audio_50_btn", "audio_75_btn", "audio_100_btn" }, n => Assert.Equal("audio_btn_on", Sprite(s, n)));
				s.Run("look MenuCube", "wait 0.1");
				Assert.Contains("scale=(1,1,1)", s.Show("Computer"));
				Assert.NotNull(CinemaPlayer.Player.Named("Hand(Clone)"));
				// Four samples taken half a second apart must see exactly screen1 and screen2, so
				// the screen sprite alternates while the menu is open.
				var seen = Enumerable.Range(0, 4).Select(i => { s.Run("wait 0.5"); return Sprite(s, "computer_screen"); }).Distinct().OrderBy(n => n);
				Assert.Equal(new[] { "screen1", "screen2" }, seen);
				// The pause buttons need order too: 2 alone stays dark, 1 then 2 light, 3 turns
				// all three to button_all, and 1.1 seconds away turns them off.
				s.Run("look pause_but2", "wait 0.1");
				Assert.NotEqual("button_on", Sprite(s, "pause_but2"));
				s.Run("look pause_but1", "wait 0.1", "look pause_but2", "wait 0.1");
				Assert.Equal(new[] { "button_on", "button_on" }, new[] { Sprite(s, "pause_but1"), Sprite(s, "pause_but2") });
				s.Run("look pause_but3", "wait 0.1");
				Assert.Equal(new[] { "button_all", "button_all", "button_all" }, new[] { "pause_but1", "pause_but2", "pause_but3" }.Select(n => Sprite(s, n)));
				s.Run("look computer_screen", "wait 1.1");
				Assert.Equal("button_off", Sprite(s, "pause_but1"));
				// The reset trio shows reset_alert, which returns to reset 3 seconds after the
				// gaze leaves.
				s.Run("look reset_but1", "wait 0.1", "look reset_but2", "wait 0.1", "look reset_but3", "wait 0.1");
				Assert.Equal("reset_alert", Sprite(s, "reset_btn"));
				s.Run("look computer_screen", "wait 3");
				Assert.Equal("reset", Sprite(s, "reset_btn"));
				s.Run("look audio_50_btn", "wait 0.1");
				Assert.Equal(new[] { "audio_btn_on", "audio_btn_on", "audio_btn_on", "audio_btn_off", "audio_btn_off" },
					new[] { "audio_0_btn", "audio_25_btn", "audio_50_btn", "audio_75_btn", "audio_100_btn" }.Select(n => Sprite(s, n)));
				// Looking at volume_bar starts the slider at 0.01 x scale, and 0.3 seconds later
				// it is near half of full.
				float full = 1f;
				s.Run("look volume_bar", "wait 0.1");
				Assert.Equal(0.01f, Scale(s, "volume_slider").x, 3);
				s.Run("wait 0.3");
				Assert.InRange(Scale(s, "volume_slider").x, full * 0.45f, full * 0.55f);
				// Pressing audio_0 and then audio_100 leaves the slider near half, so those
				// buttons do not move it.
				s.Run("look audio_0_btn", "wait 0.1");
				s.Run("look audio_100_btn", "wait 0.3");
				Assert.InRange(Scale(s, "volume_slider").x, full * 0.45f, full * 0.55f);
				// 3.1 seconds on Screens close the menu and remove the hand.
				s.Run("look Screens", "wait 3.1");
				Assert.Contains("scale=(0,0,0)", s.Show("Computer"));
				Assert.Null(CinemaPlayer.Player.Named("Hand(Clone)"));
			}
			Directory.Delete(dir, true);
		}

		[Fact]
		public void RowsMoveBetweenOneAndSeven()
		{
			string dir;
			using (var s = PcCinema(out dir))
			{
				// Each plus moves the viewer about 0.585 lower and 1.605 further along z, so row 7
				// lands exactly on the origin. Minus does nothing at row 1, and extra pluses stop
				// at row 7.
				Transform viewer = CinemaPlayer.Player.Named("Viewer").transform;
				Assert.Equal(new Vector3(0f, 3.5102644f, -9.62826f), viewer.position);
				s.Run("key KeypadMinus");
				Assert.Equal(new Vector3(0f, 3.5102644f, -9.62826f), viewer.position);
				s.Run("key KeypadPlus");
				Assert.Equal(new Vector3(0f, 2.9252205f, -8.02355f), viewer.position);
				for (int i = 0; i < 7; i++) s.Run("key KeypadPlus");
				Assert.Equal(Vector3.zero, viewer.position);
				s.Run("key KeypadMinus");
				Assert.Equal(new Vector3(0f, 0.5850441f, -1.60471f), viewer.position);
			}
			Directory.Delete(dir, true);
		}

		[Fact]
		public void AMenuButtonAtTheCentreOfTheViewGlowsAndGetsTheHand()
		{
			string dir;
			using (var s = PcCinema(out dir))
			{
				// The gazed MenuButton turns red with Self-Illumin/Diffuse and gets one hand
				// within 0.5 of it. Looking away restores white Diffuse and removes every hand.
				s.Run("look MenuButton", "wait 0.1");
				Material m = s.Get<Renderer>("MenuButton").material;
				Assert.Equal(new object[] { Color.red.ToString(), "Self-Illumin/Diffuse" }, new object[] { m.color.ToString(), m.shader.name });
				Assert.Equal(1, Engine.AllObjects.Count(go => go.name == "Hand(Clone)" && (go.transform.position - CinemaPlayer.Player.Named("MenuButton").transform.position).magnitude < 0.5f));
				s.Run("look Screens", "wait 0.1");
				Assert.Equal(new object[] { Color.white.ToString(), "Diffuse" }, new object[] { m.color.ToString(), m.shader.name });
				Assert.Equal(0, Engine.AllObjects.Count(go => go.name == "Hand(Clone)"));
				// Going straight from MenuButton to MenuCube also restores the button and leaves
				// no hand near it.
				s.Run("look MenuButton", "wait 0.1", "look MenuCube", "wait 0.1");
				Assert.Equal(new object[] { Color.white.ToString(), "Diffuse" }, new object[] { m.color.ToString(), m.shader.name });
				Assert.Equal(0, Engine.AllObjects.Count(go => go.name == "Hand(Clone)" && (go.transform.position - CinemaPlayer.Player.Named("MenuButton").transform.position).magnitude < 0.5f));
			}
			Directory.Delete(dir, true);
		}
	}
}
