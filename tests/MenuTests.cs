/*
 * Drives the Android menu scenes through Session: the 2D file browser, the version gate, the
 * fade-in and music, help, ads, level loading and link buttons. Highlight and Enter walk the
 * browser with touch commands. They scroll down until slot4_txt shows a name in upper case, then
 * scroll right to open it, so a path is entered one folder at a time. Tests that touch the disk
 * make their own Temp folders and delete them at the end. The small-layout test changes
 * Screen.height and puts it back to 1080 in finally.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace CinemaTests
{
	public class MenuTests
	{
		/// <summary>Touches an arrow of the 2D browser until the highlighted slot reads the name.</summary>
		static void Highlight(Session s, string name)
		{
			// The loop stops after 300 scrolls, so a name that never appears fails the assertion
			// below instead of looping forever.
			for (int i = 0; i < 300 && s.Get<TextMesh>("slot4_txt").text != name; i++) s.Run("touch scroll_down_btn");
			Assert.Equal(name, s.Get<TextMesh>("slot4_txt").text);
		}

		static void Enter(Session s, string path)
		{
			// Trim drops leading and trailing slashes, so Split yields no empty parts at the ends.
			// For example, "/a/b/" enters A, then B.
			foreach (string part in path.Trim('/').Split('/'))
			{
				Highlight(s, part.ToUpper());
				s.Run("touch scroll_right_btn");
			}
		}

		[Fact]
		public void PickingAMovieInThe2DBrowserPlaysItInTheCinema()
		{
			string dir = Session.Temp();
			Media.Mp4(Path.Combine(dir, "film.mp4"), 600);
			using (var s = new Session("android", "androidMenu"))
			{
				s.Run("wait 1", "touch play_btn", "wait 2");
				Enter(s, dir);
				Assert.Equal("FILM.MP4", s.Get<TextMesh>("slot4_txt").text);
				// Scrolling right on the film lists the three movie types. Down and then right
				// picks the second one, side by side.
				s.Run("touch scroll_right_btn");
				Assert.Equal(new[] { "2D MOVIE", "3D MOVIE (SIDE BY SIDE)", "3D MOVIE (OVER - UNDER)" },
					new[] { "slot4_txt", "slot5_txt", "slot6_txt" }.Select(n => s.Get<TextMesh>(n).text));
				s.Run("touch scroll_down_btn", "touch scroll_right_btn");
				Assert.Equal("ENJOY!", s.Get<TextMesh>("slot4_txt").text);
				// Within 8 seconds the cinema loads and plays the file. Side by side gives each
				// screen half the width: the right screen starts at offset 0.5 and the left at 0.
				var lines = s.Run("wait 8");
				Assert.Contains("Loaded level 3 cinema", lines);
				Assert.Contains("video=PLAYING", s.Show("Movie Player"));
				Assert.Contains("file=" + Path.Combine(dir, "film.mp4"), s.Show("Movie Player"));
				Assert.Contains("texScale=(0.5,1) texOffset=(0.5,0)", s.Show("CinemaScreen_Right"));
				Assert.Contains("texScale=(0.5,1) texOffset=(0,0)", s.Show("CinemaScreen_Left"));
			}
			Directory.Delete(dir, true);
		}
	
		[Fact]
		public void The2DBrowserListsFoldersAndMoviesOnlyAndReportsAFolderItCannotRead()
		{
			string dir = Session.Temp();
			// The folder holds a subfolder, a text file and two one-character videos with
			// mixed-case extensions, plus gone, which is deleted after it is highlighted.
			Directory.CreateDirectory(Path.Combine(dir, "shows"));
			File.WriteAllText(Path.Combine(dir, "notes.txt"), "x");
			File.WriteAllText(Path.Combine(dir, "clip.AVI"), "x");
			File.WriteAllText(Path.Combine(dir, "clip.Mp4"), "x");
			Directory.CreateDirectory(Path.Combine(dir, "gone"));
			using (var s = new Session("android", "androidMenu"))
			{
				s.Run("wait 1", "touch play_btn", "wait 2");
				Assert.DoesNotContain(new[] { "slot4_txt", "slot5_txt", "slot6_txt", "slot7_txt" }, n => s.Get<TextMesh>(n).text == "PROC");
				Enter(s, dir);
				var listed = new[] { "slot4_txt", "slot5_txt", "slot6_txt", "slot7_txt" }.Select(n => s.Get<TextMesh>(n).text).Where(t => t != "").ToList();
				// The listing must be CLIP.AVI and the two folders, with neither notes.txt nor
				// clip.Mp4. Sorting first makes the slot order irrelevant.
				Assert.Equal(new[] { "CLIP.AVI", "GONE", "SHOWS" }, listed.OrderBy(t => t));
				Assert.Contains("plays=", s.Show("Beep Sound 2"));
				Highlight(s, "GONE");
				// Deleting gone while it is highlighted makes the next scroll right show the
				// access error. Scrolling left returns to a listed entry.
				Directory.Delete(Path.Combine(dir, "gone"));
				s.Run("touch scroll_right_btn");
				Assert.Equal("ERROR: CANNOT ACCESS", s.Get<TextMesh>("slot4_txt").text);
				s.Run("touch scroll_left_btn");
				Assert.Contains(s.Get<TextMesh>("slot4_txt").text, new[] { "CLIP.AVI", "SHOWS" });
			}
			Directory.Delete(dir, true);
		}

		[Fact]
		public void TheVersionGateRefusesAndOffersOnlyExit()
		{
			using (var s = new Session("android"))
			{
				var lines = s.Run("wait 2");
				// Exactly one label ends with the failed-check message, alongside an Exit App
				// button. The label font is 50 at the default 1080 height.
				Assert.Single(lines, l => l.StartsWith("GUI label: ") && l.EndsWith(" license check failed! No internet connection."));
				Assert.Contains("GUI button: Exit App", lines);
				Assert.Equal(50, GUI.skin.label.fontSize);
				// Exit App quits without loading any level.
				lines = s.Run("click Exit App", "wait 1");
				Assert.Contains("Quit", lines);
				Assert.DoesNotContain(lines, l => l.StartsWith("Loaded level"));
			}
		}

		[Fact]
		public void TheVersionGateTakesTheSmallLayoutOnASmallScreen()
		{
			// A 720-pixel height gives the smaller font size, 25.
			Screen.height = 720;
			try
			{
				using (var s = new Session("android"))
				{
					s.Run("wait 2");
					Assert.Equal(25, GUI.skin.label.fontSize);
				}
			}
			finally { Screen.height = 1080; }
		}

		[Fact]
		public void TheMenuFadesInWithLoopingMusic()
		{
			using (var s = new Session("android", "androidMenu"))
			{
				s.Run("wait 0.1");
				// The music loops at volume 0.1 and has been played once.
				Assert.Contains("audio=music playing=True plays=1 volume=0.1 loop=True", s.Show("Background Music 2"));
				// The camera fade starts above 0.4 alpha and reaches 0 by 7.2 seconds (0.1 + 7.1).
				float start = s.Get<iTween.CameraFade>("iTween Camera Fade").alpha;
				s.Run("wait 7.1");
				Assert.True(start > 0.4f);
				Assert.Equal(0f, s.Get<iTween.CameraFade>("iTween Camera Fade").alpha);
			}
		}

		[Fact]
		public void HelpRaisesTheCameraAndTouchesWaitForTheMove()
		{
			using (var s = new Session("android", "androidMenu"))
			{
				// Each touch plays the beep once, and the help video starts near position 0.
				s.Run("wait 0.5", "touch help_btn");
				Assert.Contains("plays=1", s.Show("Beep Sound 2"));
				Assert.InRange(s.Get<MediaPlayerCtrlSingle>("HelpScreen").GetSeekPosition(), 0, 20);
				Assert.Contains("video=PLAYING", s.Show("HelpScreen"));
				// The back touch 0.5 seconds after help does not stop the move: a second later the
				// camera still sits at y 11. Only the next touch brings it down to 0.
				s.Run("wait 0.5", "touch help_back_btn");
				Assert.Contains("plays=1", s.Show("Beep Sound 2"));
				s.Run("wait 1");
				Assert.Equal(11f, s.Get<Camera>("Main Camera").transform.position.y, 3);
				s.Run("touch help_back_btn", "wait 1.5");
				Assert.Equal(0f, s.Get<Camera>("Main Camera").transform.position.y, 3);
			}
		}

		/// <summary>
		/// Both buttons show an ad at once and lower the camera to y -11 by 7.4 seconds (0.5 +
		/// 6.9). They load their level only within the next 0.2 seconds.
		/// </summary>
		[Theory]
		[InlineData("cinema_btn", "Loaded level 3 cinema")]
		[InlineData("options_btn", "Loaded level 2 setupZone")]
		public void CinemaAndOptionsShowAnAdFadeOutAndLoadTheirLevel(string button, string loaded)
		{
			using (var s = new Session("android", "androidMenu"))
			{
				var lines = s.Run("wait 0.5", "touch " + button);
				Assert.Contains("Ad shown", lines);
				s.Run("wait 6.9");
				Assert.Equal(-11f, s.Get<Camera>("Main Camera").transform.position.y, 3);
				// An empty Run confirms that the level has not loaded yet at this point.
				Assert.DoesNotContain(loaded, s.Run());
				if (button == "cinema_btn") Assert.Contains("pos=(0,-10,-4.3237)", s.Show("LoadCinemaScreen"));
				var menuMovie = s.Get<MediaPlayerCtrlSingle>("Menu Movie");
				lines = s.Run("wait 0.2");
				Assert.Contains(loaded, lines);
				// The menu movie is left NOT_READY. In the cinema, with no movie chosen, the Data
				// Container file is empty and the player loads nothing.
				Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.NOT_READY, menuMovie.GetCurrentState());
				if (button == "cinema_btn")
				{
					Assert.Empty(s.Get<DataContainer>("Data Container").movieFile);
					Assert.Contains("video=NOT_READY", s.Show("Movie Player"));
					Assert.Empty(s.Get<MediaPlayerCtrl>("Movie Player").loadedPath);
				}
			}
		}

		[Fact]
		public void QuitFadesOutThenQuits()
		{
			using (var s = new Session("android", "androidMenu"))
			{
				// At 2 seconds the music has fallen below 0.1 but Quit is not logged yet. It
				// arrives within one more second.
				Assert.DoesNotContain("Quit", s.Run("wait 0.5", "touch quit_btn", "wait 1.5"));
				Assert.True(s.Get<AudioSource>("Background Music 2").volume < 0.1f);
				Assert.Contains("Quit", s.Run("wait 1"));
			}
		}

		/// <summary>
		/// Each link button logs OpenURL with the expected start and end, then Quit. Ad lines are
		/// filtered out so exactly two lines remain. drivein1_btn is touched from the main menu,
		/// and the others after help is opened.
		/// </summary>
		[Theory]
		[InlineData("help_rate_btn", "market://details?id=com.example.", "vr")]
		[InlineData("help_guide_btn", "http://www.vr-movies.example/guide.html", "")]
		[InlineData("drivein1_btn", "http://www.vr-movies.example/", "_vr_cinema_android.html")]
		[InlineData("ocean2_btn", "http://www.vr-movies.example/", "_vr_cinema_android.html")]
		public void LinkButtonsOpenTheirPageAndQuit(string button, string url, string end)
		{
			using (var s = new Session("android", "androidMenu"))
			{
				s.Run(button == "drivein1_btn" ? "wait 0.1" : "touch help_btn", "wait 2");
				var lines = s.Run("touch " + button).Where(l => l != "Ad shown").ToArray();
				Assert.Equal(2, lines.Length);
				Assert.True(lines[0].StartsWith("OpenURL " + url) && lines[0].EndsWith(end), lines[0]);
				Assert.Equal("Quit", lines[1]);
			}
		}

		[Fact]
		public void EscapeQuitsTheMenu()
		{
			// Escape on the menu quits.
			using (var s = new Session("android", "androidMenu"))
				Assert.Contains("Quit", s.Run("key Escape"));
		}
	}
}
