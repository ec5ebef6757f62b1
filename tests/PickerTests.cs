/*
 * Drives the cinema's file pickers through gaze commands and checks what they show and start. The
 * gaze browser is reached by gazing at PopcornCube in the "cinema" level, and the slot list by
 * gazing at PopcornCube in the "cinemaSdcard" and "cinemaFree" levels. Press and Enter move
 * through directories by gazing at the browser's arrow buttons. Each press ends by gazing back at
 * the browser screen, so the next press begins a fresh gaze. Highlighted reads the browser's
 * current row so the tests can count steps exactly. Each test deletes the temp folders and files
 * it creates.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace CinemaTests
{
	public class PickerTests
	{
		/// <summary>
		/// Reads the shown text of the named TextMesh; slot4_txt is the highlighted row, as the
		/// checks after Enter and after playback show.
		/// </summary>
		static string Text(Session s, string name) { return s.Get<TextMesh>(name).text; }

		/// <summary>One gaze on an arrow of the 3D browser, then back to its screen (which ends the press).</summary>
		static void Press(Session s, string button) { s.Run("look " + button, "wait 0.02", "look vrfilebrowser_screen", "wait 0.02"); }

		/// <summary>
		/// Trimming the slashes keeps Split from yielding an empty first part. For example,
		/// "/tmp/ct-x/film.mp4" becomes "tmp", "ct-x" and "film.mp4". For each part it scrolls down
		/// until slot4 shows that name, then presses right to enter it. Pressing right on a file
		/// opens the movie type choice instead.
		/// </summary>
		static void Enter(Session s, string path)
		{
			foreach (string part in path.Trim('/').Split('/'))
			{
				// Names are compared in upper case, the way the browser displays them. The loop
				// stops after 300 presses even if the name was never found, and right is pressed
				// anyway.
				for (int i = 0; i < 300 && Text(s, "slot4_txt") != part.ToUpper(); i++) Press(s, "scroll_down_btn");
				Press(s, "scroll_right_btn");
			}
		}

		static int Highlighted(Session s)
		{
			// hl_item is a private instance field of FileBrowser3D, read through reflection. If it
			// is renamed or retyped, these tests fail when they run, not when they compile.
			return (int)typeof(FileBrowser3D).GetField("hl_item", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(s.Get<FileBrowser3D>("Picker"));
		}

		static Session OpenBrowser()
		{
			var s = new Session("android", "cinema");
			// Waits 3.1 seconds before the first gaze, then holds PopcornCube for one second to
			// open the browser.
			s.Run("wait 3.1", "look PopcornCube", "wait 1", "look vrfilebrowser_screen", "wait 0.1");
			return s;
		}

		[Fact]
		public void TheGazeBrowserStartsTheChosenMovieAsOverUnder()
		{
			string dir = Session.Temp();
			Media.Mp4(Path.Combine(dir, "film.mp4"), 600);
			using (var s = OpenBrowser())
			{
				// A scale of (1,1,1) on Computer1 means the browser is showing. While it is open,
				// PopcornCube's collider is turned off.
				Assert.Contains("scale=(1,1,1)", s.Show("Computer1"));
				Assert.Contains("collider=off", s.Show("PopcornCube"));
				Enter(s, dir + "/film.mp4");
				// On a file, the three slots from slot4 down list the type choices in this order.
				// Two presses down therefore move from 2D to OU.
				Assert.Equal(new[] { "2D MOVIE", "3D MOVIE (SBS)", "3D MOVIE (OU)" }, new[] { "slot4_txt", "slot5_txt", "slot6_txt" }.Select(n => Text(s, n)));
				Press(s, "scroll_down_btn");
				Press(s, "scroll_down_btn");
				Press(s, "scroll_right_btn");
				Assert.Contains("video=PLAYING", s.Show("Movie Player"));
				// Over-under splits the frame in two, and each eye gets half its height. The left
				// screen samples the top half (offset 0.5) and the right screen the bottom half
				// (offset 0).
				Assert.Contains("texScale=(1,0.5) texOffset=(0,0.5)", s.Show("CinemaScreen_Left"));
				Assert.Contains("texScale=(1,0.5) texOffset=(0,0)", s.Show("CinemaScreen_Right"));
				Assert.Contains("scale=(0,0,0)", s.Show("Computer1"));
				// Once the movie starts, the browser hides itself and returns to the listing, with
				// the chosen file highlighted.
				Assert.Equal("FILM.MP4", Text(s, "slot4_txt"));
				Assert.True(s.Get<AudioSource>("Select Sound").playCount > 0 && s.Get<AudioSource>("Beep Sound").playCount > 0);
			}
			Directory.Delete(dir, true);
		}

		[Fact]
		public void HeldArrowsStepOnceThenRepeatAndLeftStepsBackOncePerLook()
		{
			string dir = Session.Temp();
			// Twelve d00..d11 folders plus "gone" and "empty" give enough rows to scroll several
			// steps in both directions.
			for (int i = 0; i < 12; i++) Directory.CreateDirectory(Path.Combine(dir, "d" + i.ToString("00")));
			Directory.CreateDirectory(Path.Combine(dir, "gone"));
			Directory.CreateDirectory(Path.Combine(dir, "empty"));
			using (var s = OpenBrowser())
			{
				Enter(s, dir);
				int start = Highlighted(s);
				// Gaze moved from an arrow onto another collider: the scrolling stops.
				s.Run("look scroll_down_btn", "wait 0.1", "look BallCube", "wait 2");
				// Two seconds passed, but the gaze left the arrow after 0.1 s, so only the first
				// step happened.
				Assert.Equal(start + 1, Highlighted(s));
				Press(s, "scroll_up_btn");
				s.Run("look scroll_down_btn", "wait 0.9");
				// Held for 0.9 s, the arrow has still stepped only once, because repeating has not
				// started yet.
				Assert.Equal(start + 1, Highlighted(s));
				s.Run("wait 1");
				// After a further second of holding, repeating has added three or four more rows.
				// The range leaves room for frame timing.
				Assert.InRange(Highlighted(s), start + 4, start + 5);
				int held = Highlighted(s);
				s.Run("look vrfilebrowser_screen", "wait 0.1", "look scroll_up_btn", "wait 0.5");
				// The gaze on the screen ends the hold. A new 0.5 s look at the up arrow steps
				// back exactly one row.
				Assert.Equal(held - 1, Highlighted(s));
				// The first loop scrolls down to GONE if it lies below. If it lies above, the
				// second loop scrolls up to it.
				for (int i = 0; i < 20 && Text(s, "slot4_txt") != "GONE"; i++) Press(s, "scroll_down_btn");
				for (int i = 0; i < 20 && Text(s, "slot4_txt") != "GONE"; i++) Press(s, "scroll_up_btn");
				// The folder is removed after it is highlighted but before it is entered, so
				// entering it fails and shows the error row.
				Directory.Delete(Path.Combine(dir, "gone"));
				Press(s, "scroll_right_btn");
				Assert.Equal("ERROR: CANNOT ACCESS", Text(s, "slot4_txt"));
				// Holding left for a full second returns to the parent listing without throwing.
				// slot4 then shows a D entry.
				s.Run("look scroll_left_btn", "wait 1");
				Assert.StartsWith("D", Text(s, "slot4_txt"));
				for (int i = 0; i < 20 && Text(s, "slot4_txt") != "EMPTY"; i++) Press(s, "scroll_up_btn");
				for (int i = 0; i < 20 && Text(s, "slot4_txt") != "EMPTY"; i++) Press(s, "scroll_down_btn");
				Press(s, "scroll_right_btn");
				// In an empty folder, a single step down and a single step up must print no
				// exception.
				var lines = s.Run("look scroll_down_btn", "wait 0.1", "look vrfilebrowser_screen", "wait 0.1", "look scroll_up_btn", "wait 0.1", "look vrfilebrowser_screen", "wait 0.1");
				Assert.DoesNotContain(lines, l => l.StartsWith("Exception"));
				// Gazing at the browser screen keeps it open. Gazing at cinema_screen_background
				// for 3.1 s closes it and makes PopcornCube gazeable again.
				s.Run("look vrfilebrowser_screen", "wait 3.1");
				Assert.Contains("scale=(1,1,1)", s.Show("Computer1"));
				s.Run("look cinema_screen_background", "wait 3.1");
				Assert.Contains("scale=(0,0,0)", s.Show("Computer1"));
				Assert.Contains("collider=on", s.Show("PopcornCube"));
			}
			Directory.Delete(dir, true);
		}

		[Fact]
		public void TheBrowserScreenAlternatesItsTwoPictures()
		{
			using (var s = new Session("android", "cinema"))
			{
				// Six samples, 0.5 s apart, are taken of Computer1's sprite; null sprites are
				// skipped. Exactly the two pictures must appear, and no others.
				var seen = Enumerable.Range(0, 6).Select(i => { s.Run("wait 0.5"); return s.Get<SpriteRenderer>("Computer1").sprite?.name; }).Where(n => n != null).Distinct();
				Assert.Equal(new[] { "screen1", "screen2" }, seen.OrderBy(n => n));
			}
		}

		[Fact]
		public void TheSdcardListFillsItsSlotsAndStartsTheChosenFileWithItsType()
		{
			// made records whether /sdcard was absent before the test. Only then may the test
			// expect empty slots, and only then does it remove the folder afterwards.
			bool made = !Directory.Exists("/sdcard");
			Directory.CreateDirectory("/sdcard");
			string[] ours = { "/sdcard/ct_first_clip.mp4", "/sdcard/ct_second_long_name.mkv" };
			foreach (string f in ours) Media.Mp4(f, 120);
			File.WriteAllText("/sdcard/ct_notes.txt", "x");
			try
			{
				using (var s = new Session("android", "cinemaSdcard"))
				{
					var texts = Enumerable.Range(1, 5).Select(n => "file" + n + "_text");
					// A 0.3 s look at PopcornCube does not open the list: Computer1 stays hidden
					// and Pointer1 keeps its identity rotation.
					s.Run("wait 3.1", "look PopcornCube", "wait 0.3", "look MenuCube", "wait 1");
					Assert.Contains("scale=(0,0,0)", s.Show("Computer1"));
					Assert.Equal(Quaternion.identity, CinemaPlayer.Player.Named("Pointer1").transform.localRotation);
					var shown = texts.Select(n => Text(s, n)).ToList();
					// With a fresh /sdcard, only the two clips are listed. The .txt file is not
					// shown, so slots 3 to 5 read "< EMPTY >".
					if (made) Assert.Equal(new[] { "< EMPTY >", "< EMPTY >", "< EMPTY >" }, shown.Skip(2));
					Assert.Contains("CT_FIRST_CLIP", shown);
					// Names are cut to 13 characters, so "ct_second_long_name" shows as
					// CT_SECOND_LON.
					Assert.Contains("CT_SECOND_LON", shown);
					Assert.DoesNotContain(shown, t => t.StartsWith("CT_NOTES"));
					// The slot buttons are numbered from 1, but IndexOf counts from 0.
					int slot = shown.IndexOf("CT_SECOND_LON") + 1;
					s.Run("look PopcornCube", "wait 1", "look selection_screen", "wait 0.1", "look file" + slot + "_but", "wait 1");
					Assert.Equal("/sdcard/ct_second_long_name.mkv", s.Get<DataLoader>("Data Loader").movieFile);
					// After a file is chosen, the same five slots switch to the type choice, and
					// file2 stands for SBS.
					Assert.Equal(new[] { "2D MOVIE", "3D MOVIE (SBS)", "3D MOVIE (OU)" }, new[] { "file1_text", "file2_text", "file3_text" }.Select(n => Text(s, n)));
					s.Run("look selection_screen", "wait 0.1", "look file2_but", "wait 1");
					Assert.Equal("3DSBS", s.Get<DataLoader>("Data Loader").movieType);
					Assert.Contains("video=PLAYING", s.Show("Movie Player"));
					// Once playback starts, the slots go back to listing files.
					Assert.Contains("CT_FIRST_CLIP", texts.Select(n => Text(s, n)));
				}
			}
			finally
			{
				// Runs even when an assert fails, so the test files never remain on /sdcard.
				foreach (string f in ours.Concat(new[] { "/sdcard/ct_notes.txt" })) File.Delete(f);
				if (made) Directory.Delete("/sdcard");
			}
			// With the folder gone again, a fresh session shows "< EMPTY >" in the first slot.
			if (made)
				using (var s = new Session("android", "cinemaSdcard"))
				{
					s.Run("wait 0.5");
					Assert.Equal("< EMPTY >", Text(s, "file1_text"));
				}
		}

		[Fact]
		public void TheFreeVersionOffersTheUpgradeOncePerLook()
		{
			using (var s = new Session("android", "cinemaFree"))
			{
				s.Run("wait 3.1", "look PopcornCube", "wait 0.3", "look MenuCube", "wait 1");
				Assert.Contains("scale=(0,0,0)", s.Show("Computer1"));
				s.Run("look PopcornCube", "wait 1");
				Assert.Contains("scale=(1,1,1)", s.Show("Computer1"));
				var lines = s.Run("look selection_screen", "wait 0.1", "look upgrade_but", "wait 3");
				// Holding the upgrade button for three seconds still prints exactly one OpenURL
				// line. A second, separate look prints one more.
				Assert.Single(lines, l => l.StartsWith("OpenURL market://details?id=com.zenvotra."));
				Assert.Single(s.Run("look selection_screen", "wait 0.1", "look upgrade_but", "wait 1"), l => l.StartsWith("OpenURL market://details?id=com.zenvotra."));
				s.Run("look cinema_screen_background", "wait 3.1");
				Assert.Contains("scale=(0,0,0)", s.Show("Computer1"));
			}
		}
	}
}
