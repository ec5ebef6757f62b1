/*
 * Drives the single-player cinema scene. Cinema starts a Session, hands the Data Loader a movie
 * path and type, and calls startMovie. Film writes a header-only MP4 through Media.Mp4, plus an
 * optional film.srt beside it, in a Temp folder that each test deletes after disposing its
 * Session. Buttons are pressed by gaze through look and wait commands. Click opens the menu
 * through MenuCube when Computer is not at full scale, and returns to computer_screen between
 * buttons. The tests cover seeking, subtitles, screen modes, lights and multiplayer, recentring,
 * the rotation lock's mini menu, volume and screen tiling.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using VROne;
using Xunit;

namespace CinemaTests
{
	public class CinemaTests
	{
		/// <summary>The cinema with a movie playing, started as the pickers start one, after the auto reset.</summary>
		static Session Cinema(string movie, string type = "2D", string level = "cinema")
		{
			var s = new Session("android", level);
			s.Run("wait 3.1");
			var loader = s.Get<DataLoader>("Data Loader");
			// A path that does not exist is accepted here. The failure only shows later in the
			// player's state, as AMissingMovieLeavesThePlayerInErrorAndNoDataContainerPlaysNothing
			// checks.
			loader.movieFile = movie;
			loader.movieType = type;
			loader.startMovie();
			return s;
		}

		static MediaPlayerCtrl Video(Session s) { return s.Get<MediaPlayerCtrl>("Movie Player"); }
		static string Text(Session s, string name) { return s.Get<TextMesh>(name).text; }
		static string Sprite(Session s, string name) { return s.Get<SpriteRenderer>(name).sprite.name; }
		static Vector3 HeadAngles(Session s) { return Player(s, "VROneSDKHead").eulerAngles; }
		/// <summary>
		/// Named returns null for an unknown name, as AudienceTests shows, so Player fails at
		/// .transform for names that are not in the scene.
		/// </summary>
		static Transform Player(Session s, string name) { return CinemaPlayer.Player.Named(name).transform; }

		static string Film(string dir, int seconds, string srt)
		{
			string movie = Media.Mp4(Path.Combine(dir, "film.mp4"), seconds);
			// film.srt is written only when srt is non-null, so passing null exercises the
			// missing-subtitle path.
			if (srt != null) File.WriteAllText(Path.Combine(dir, "film.srt"), srt);
			return movie;
		}

		/// <summary>
		/// Cue 2 starts at 60 seconds, the point a fast-forward from the start reaches: 60000 ms
		/// lies in the 60000 to 63000 range checked below.
		/// </summary>
		const string Srt = "1\n00:00:01,000 --> 00:00:04,000\nHello there\nsecond line\n\n2\n00:01:00,000 --> 00:01:08,500\nA minute in\n\n";

		[Fact]
		public void FastForwardThenSubtitlesShowTheCueAtThatTime()
		{
			string dir = Session.Temp();
			using (var s = Cinema(Film(dir, 600, Srt)))
			{
				s.Run("look MenuCube", "wait 1");
				// Opening the menu leaves Computer at full scale and turns MenuCube's collider
				// off.
				Assert.Contains("scale=(1,1,1)", s.Show("Computer"));
				Assert.Contains("collider=off", s.Show("MenuCube"));
				s.Run("look fastforward_but", "wait 1");
				// The range allows up to three seconds of playback around the 60-second jump.
				Assert.InRange(Video(s).GetSeekPosition(), 60000, 63000);
				// Looking at computer_screen for 0.1 second between the two buttons separates the
				// two gazes.
				s.Run("look computer_screen", "wait 0.1", "look subtitles_but", "wait 1");
				// The subtitles switched on a minute in show cue 2 with a trailing newline, and
				// the shadow text matches it.
				Assert.Equal("A minute in\n", Text(s, "SubtitleText"));
				Assert.Equal("A minute in\n", Text(s, "SubtitleTextShd"));
				Assert.Equal("subtitles_on", Sprite(s, "subtitles_but"));
			}
			Directory.Delete(dir, true);
		}

		[Fact]
		public void TheMenuHidesThreeSecondsAfterTheLastLookAtIt()
		{
			using (var s = Cinema("/nowhere/film.mp4"))
			{
				// The timer counts from the last look at the panel, so 2.5 seconds on
				// computer_screen keep the menu open. Then 3.1 seconds on the background close it
				// and turn MenuCube's collider back on.
				s.Run("look MenuCube", "wait 1", "look computer_screen", "wait 2.5");
				Assert.Contains("scale=(1,1,1)", s.Show("Computer"));
				s.Run("look cinema_screen_background", "wait 3.1");
				Assert.Contains("scale=(0,0,0)", s.Show("Computer"));
				Assert.Contains("collider=on", s.Show("MenuCube"));
			}
		}

		[Fact]
		public void SkipButtonsSeekFromTheWholeSecondAndPauseAndPlaySwapSprites()
		{
			string dir = Session.Temp();
			using (var s = Cinema(Film(dir, 600, null)))
			{
				s.Run("look MenuCube", "wait 1");
				// Each pair is a button and its jump in seconds.
				foreach (var step in new[] { ("fastforward_but", 60), ("forward_but", 10), ("rewind_but", -10), ("fastrewind_but", -60) })
				{
					s.Run("look computer_screen", "wait 0.1");
					int before = Video(s).GetSeekPosition();
					s.Run("look " + step.Item1, "wait 1");
					// The jump is measured from a whole second. before plus 800 ms is rounded to
					// the nearest second. For example, before = 61300 gives round(62.1) = 62, so
					// whole = 62000, and fastforward expects 121500 to 123500.
					int whole = (int)System.Math.Round((before + 800) / 1000f) * 1000;
					Assert.InRange(Video(s).GetSeekPosition(), whole + step.Item2 * 1000 - 500, whole + step.Item2 * 1000 + 1500);
				}
				s.Run("look pause_but", "wait 1");
				// Pause and play swap both sprites together: pause_on with play_off, then
				// pause_off with play_on.
				Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.PAUSED, Video(s).GetCurrentState());
				Assert.Equal(new[] { "pause_on", "play_off" }, new[] { Sprite(s, "pause_but"), Sprite(s, "play_but") });
				s.Run("look play_but", "wait 1");
				Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.PLAYING, Video(s).GetCurrentState());
				Assert.Equal(new[] { "pause_off", "play_on" }, new[] { Sprite(s, "pause_but"), Sprite(s, "play_but") });
			}
			Directory.Delete(dir, true);
		}
	
		/// <summary>Opens the menu, then clicks each button by looking at it for a second, the gaze crossing the panel in between.</summary>
		static List<string> Click(Session s, params string[] buttons)
		{
			var lines = new List<string>();
			// The menu is opened only when Computer is not already at full scale, so a menu left
			// open by an earlier call is reused.
			if (!s.Show("Computer").Contains("scale=(1,1,1)")) lines.AddRange(s.Run("look MenuCube", "wait 1"));
			// The lines from every Run are collected, so callers can search the log across all
			// clicks.
			foreach (string b in buttons) lines.AddRange(s.Run("look computer_screen", "wait 0.1", "look " + b, "wait 1"));
			return lines;
		}

		[Fact]
		public void ModeTogglesCurvedAndFlatScreens()
		{
			using (var s = Cinema("/nowhere/film.mp4"))
			{
				Transform left = Player(s, "CinemaScreen_Left");
				// At start the left screen sits at z -3 with zero z scale. One mode click moves it
				// to the values below, and a second click brings it back.
				Assert.Equal(new[] { -3f, 0f }, new[] { left.localPosition.z, left.localScale.z });
				Click(s, "2dmode_but");
				Assert.Equal(new[] { 0f, 19.1253f, 11.64309f, 20.10908f }, new[] { left.localPosition.z, left.localScale.z, Player(s, "cinema_screen_background").localPosition.z, Player(s, "cinema_screen_background").localScale.z });
				Assert.Equal("mode_off", Sprite(s, "2dmode_but"));
				Click(s, "2dmode_but");
				// Back in the first mode the background z is 8.64309, which is exactly 3 less than
				// the 11.64309 of the other mode.
				Assert.Equal(new[] { -3f, 0f, 8.64309f }, new[] { Player(s, "CinemaScreen_Right").localPosition.z, Player(s, "CinemaScreen_Right").localScale.z, Player(s, "cinema_screen_background").localPosition.z });
			}
		}

		[Fact]
		public void LightsHideTheCinemaAndTheAudienceAndVoidTogglesTheAudience()
		{
			using (var s = Cinema("/nowhere/film.mp4"))
			{
				// The cinema connects on start. Turning the lights off hides the seats and viewer,
				// disconnects, and sets void to off.
				Assert.True(PhotonNetwork.connected);
				Click(s, "lights_but");
				Assert.Contains("active=False", s.Show("MT_seats"));
				Assert.Contains("active=False", s.Show("mt_viewer_v2"));
				Assert.False(PhotonNetwork.connected);
				Assert.Equal("void_off", Sprite(s, "void_but"));
				// While the lights are off, void does not reconnect.
				Click(s, "void_but");
				Assert.False(PhotonNetwork.connected);
				// Lights and then void restore the seats and reconnect. The final void click
				// disconnects again and empties playerNames.
				Click(s, "lights_but", "void_but");
				Assert.Contains("active=True", s.Show("MT_seats"));
				Assert.True(PhotonNetwork.connected);
				Click(s, "void_but");
				Assert.False(PhotonNetwork.connected);
				Assert.Empty(MultiplayerConnection.playerNames);
			}
		}

		[Fact]
		public void ChairsCountsDownOnTheButtonThenRecentres()
		{
			using (var s = Cinema("/nowhere/film.mp4"))
			{
				// One chairs click starts a countdown: reset_3, reset_2 and reset_1 a second
				// apart, then chairs_on with the head angles zeroed.
				Click(s, "chairs_but");
				Assert.NotEqual(Vector3.zero, HeadAngles(s));
				Assert.Equal("reset_3", Sprite(s, "chairs_but"));
				s.Run("wait 1");
				Assert.Equal("reset_2", Sprite(s, "chairs_but"));
				s.Run("wait 1");
				Assert.Equal("reset_1", Sprite(s, "chairs_but"));
				s.Run("wait 1");
				Assert.Equal("chairs_on", Sprite(s, "chairs_but"));
				Assert.Equal(Vector3.zero, HeadAngles(s));
				// A double click still ends recentred 3.5 seconds later.
				Click(s, "chairs_but", "chairs_but");
				s.Run("wait 3.5");
				Assert.Equal(Vector3.zero, HeadAngles(s));
				// A 40-degree turn of the phone after the recentre reads as 40, so tracking is
				// measured from the new zero.
				HeadTrackingAndroid.orientation = HeadTrackingAndroid.orientation * Quaternion.Euler(0, 40, 0);
				s.Run("wait 0.1");
				Assert.Equal(40f, HeadAngles(s).y, 1);
			}
		}

		[Fact]
		public void RotationLockShowsTheMiniMenuWhichPausesPlaysAndUnlocks()
		{
			string dir = Session.Temp();
			using (var s = Cinema(Film(dir, 600, null)))
			{
				// After the rotation clicks and a 3.1 second wait, the mini panel is active.
				Click(s, "rotation_but", "rotation_but");
				s.Run("wait 3.1");
				Assert.Contains("active=True", s.Show("mini_panel"));
				// With the lock on, a 40-degree yaw of the phone leaves head yaw at zero.
				HeadTrackingAndroid.orientation = HeadTrackingAndroid.orientation * Quaternion.Euler(0, 40, 0);
				s.Run("wait 0.1");
				Assert.Equal(0f, HeadAngles(s).y, 3);
				// BallCube opens the mini computer to full scale.
				s.Run("look BallCube", "wait 1");
				Assert.Contains("scale=(1,1,1)", s.Show("mini_computer"));
				Assert.Contains("Pause Activated", s.Run("look pause2_but", "wait 1"));
				Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.PAUSED, Video(s).GetCurrentState());
				s.Run("look mini_computer_screen", "wait 0.1", "look play2_but", "wait 1");
				Assert.Equal("play_on", Sprite(s, "play2_but"));
				// rotation2_but unlocks: the mini panel hides, the mini computer scales to zero,
				// and yaw follows the phone again.
				s.Run("look mini_computer_screen", "wait 0.1", "look rotation2_but", "wait 1");
				Assert.Contains("active=False", s.Show("mini_panel"));
				Assert.Contains("scale=(0,0,0)", s.Show("mini_computer"));
				HeadTrackingAndroid.orientation = HeadTrackingAndroid.orientation * Quaternion.Euler(0, 20, 0);
				s.Run("wait 0.1");
				Assert.NotEqual(0f, HeadAngles(s).y, 1);
			}
			Directory.Delete(dir, true);
		}

		[Fact]
		public void TheMiniMenuChairsCountsDownAndRecentres()
		{
			using (var s = Cinema("/nowhere/film.mp4"))
			{
				Click(s, "rotation_but");
				// The chained commands open the mini menu and press chairs2_but, which starts the
				// reset_3 countdown.
				s.Run("wait 3.1", "look BallCube", "wait 1", "look chairs2_but", "wait 1");
				Assert.Equal("reset_3", Sprite(s, "chairs2_but"));
				Assert.NotEqual(Vector3.zero, HeadAngles(s));
				// A second press during the countdown leaves the sprite at reset_3, and three more
				// seconds end it at chairs_on.
				s.Run("look mini_computer_screen", "wait 0.1", "look chairs2_but", "wait 1");
				Assert.Equal("reset_3", Sprite(s, "chairs2_but"));
				s.Run("wait 3");
				Assert.Equal("chairs_on", Sprite(s, "chairs2_but"));
				Assert.Equal(Vector3.zero, HeadAngles(s));
				// After the recentre, a pitch of 20 on the phone shows up as a head x of 20.
				HeadTrackingAndroid.orientation = HeadTrackingAndroid.orientation * Quaternion.Euler(20, 0, 0);
				s.Run("wait 0.1");
				Assert.Equal(20f, HeadAngles(s).x, 1);
				// Looking at the background leaves Pointer2 at identity local rotation.
				s.Run("look cinema_screen_background", "wait 0.1");
				Assert.Equal(Quaternion.identity, Player(s, "Pointer2").localRotation);
			}
		}

		[Fact]
		public void ExitStopsTheMovieAndLoadsTheMenu()
		{
			string dir = Session.Temp();
			using (var s = Cinema(Film(dir, 600, null)))
			{
				// The lines Click collects include the log of the menu level loading.
				var lines = Click(s, "exit_but");
				Assert.Contains("Loaded level 1 androidMenu", lines);
			}
			Directory.Delete(dir, true);
		}

		[Fact]
		public void TheVolumeBarSeeksToTheFractionLookedAtAndAudioButtonsSetTheVolume()
		{
			string dir = Session.Temp();
			using (var s = Cinema(Film(dir, 600, null)))
			{
				// Volume starts at 1. Pressing audio_50 lights the 0, 25 and 50 buttons and leaves
				// 75 and 100 off.
				Assert.Equal(1f, Video(s).volume);
				Click(s, "audio_50_btn");
				Assert.Equal(0.5f, Video(s).volume);
				Assert.Equal(new[] { "audio_btn_on", "audio_btn_on", "audio_btn_on", "audio_btn_off", "audio_btn_off" },
					new[] { "audio_0_btn", "audio_25_btn", "audio_50_btn", "audio_75_btn", "audio_100_btn" }.Select(n => Sprite(s, n)));
				Click(s, "audio_0_btn");
				Assert.Equal(0f, Video(s).volume);
				Assert.Equal("audio_btn_on", Sprite(s, "audio_0_btn"));
				Assert.Equal("audio_btn_off", Sprite(s, "audio_25_btn"));
				// Looking at volume_bar seeks instead of changing volume. The range 296000 to
				// 312000 brackets the middle of the 600-second film at 300000 ms.
				s.Run("look volume_bar", "wait 0.5");
				Assert.InRange(Video(s).GetSeekPosition(), 296000, 312000);
				// The seek is reset to 0 and repeated, then audio_100 restores volume 1.
				Video(s).SeekTo(0);
				s.Run("look volume_bar", "wait 0.1", "look audio_100_btn", "wait 0.5");
				Assert.InRange(Video(s).GetSeekPosition(), 296000, 312000);
				Assert.Equal(1f, Video(s).volume);
				// timeText is total seconds, " / ", then elapsed seconds: 600, then about 300
				// after the seek.
				var time = Text(s, "timeText").Split(" / ");
				Assert.Equal("600", time[0]);
				Assert.InRange(int.Parse(time[1]), 296, 312);
				// dateText must be a two-digit hh:mm:ss clock.
				Assert.Matches(@"^\d\d:\d\d:\d\d$", Text(s, "dateText"));
			}
			Directory.Delete(dir, true);
		}

		[Fact]
		public void SubtitlesShowOnlyInsideCuesAndHideWhenTurnedOff()
		{
			string dir = Session.Temp();
			// Two blank lines after the first cue and none after the last.
			using (var s = Cinema(Film(dir, 600, "1\n00:00:01,000 --> 00:00:04,000\nHello there\nsecond line\n\n\n2\n00:00:05,000 --> 00:00:08,000\nThe end")))
			{
				// ShowSubtitles is called directly, not through a menu button.
				s.Get<SubtitleController>("SubtitleComputer").ShowSubtitles();
				// At 1.5 seconds cue 1 (1 s to 4 s) shows both its lines, each one ending in a
				// newline.
				s.Run("wait 1.5");
				Assert.Equal("Hello there\nsecond line\n", Text(s, "SubtitleText"));
				// At 4.5 seconds, between the cues, the text is empty. At 6.5 seconds cue 2 shows
				// even though the file has no blank line after it.
				var lines = s.Run("wait 3");
				Assert.Equal("", Text(s, "SubtitleText"));
				lines.AddRange(s.Run("wait 2"));
				Assert.Equal("The end\n", Text(s, "SubtitleText"));
				// Neither the double blank line nor the missing final one may produce an exception
				// line.
				Assert.DoesNotContain(lines, l => l.StartsWith("Exception"));
				// KillSubtitles hides the subtitles by scaling SubtitleComputer to zero.
				s.Get<SubtitleController>("SubtitleComputer").KillSubtitles();
				Assert.Equal(Vector3.zero, Player(s, "SubtitleComputer").localScale);
			}
			Directory.Delete(dir, true);
		}

		/// <summary>
		/// A missing file (null) and a cue whose times lack milliseconds both give the same
		/// on-screen message, not an exception.
		/// </summary>
		[Theory]
		[InlineData(null)]
		[InlineData("1\n00:00:01 --> 00:00:04\nBroken\n\n")]
		public void AMissingOrMalformedSrtIsReportedNotThrown(string srt)
		{
			string dir = Session.Temp();
			using (var s = Cinema(Film(dir, 600, srt)))
			{
				s.Get<SubtitleController>("SubtitleComputer").ShowSubtitles();
				var lines = s.Run("wait 0.1");
				Assert.Equal("No subtitle SRT file found!", Text(s, "SubtitleText"));
				Assert.DoesNotContain(lines, l => l.StartsWith("Exception"));
			}
			Directory.Delete(dir, true);
		}

		[Fact]
		public void TheHeadFollowsThePhoneRelativeToTheLastRecentreAndTheLockKeepsYawZero()
		{
			// Starting without a movie checks head tracking on its own.
			using (var s = new Session("android", "cinema"))
			{
				s.Run("wait 3.1");
				// The orientation is set absolutely, and before any recentre the head angles match
				// it directly.
				HeadTrackingAndroid.orientation = Quaternion.Euler(10, 30, 0);
				s.Run("wait 0.1");
				Assert.Equal(30f, HeadAngles(s).y, 2);
				Assert.Equal(10f, HeadAngles(s).x, 2);
				// ResetView makes the current orientation the new zero, so a further 20-degree yaw
				// reads as 20.
				VrHeadTracking.instance.ResetView();
				s.Run("wait 0.1");
				Assert.Equal(Vector3.zero, HeadAngles(s));
				HeadTrackingAndroid.orientation = Quaternion.Euler(10, 30, 0) * Quaternion.Euler(0, 20, 0);
				s.Run("wait 0.1");
				Assert.Equal(20f, HeadAngles(s).y, 2);
				// BlockView zeroes yaw but passes pitch and roll. A relative (15, 20, 5) reads as
				// (15, 0, 5) after rounding to two places.
				VrHeadTracking.instance.BlockView();
				HeadTrackingAndroid.orientation = Quaternion.Euler(10, 30, 0) * Quaternion.Euler(15, 20, 5);
				s.Run("wait 0.1");
				Assert.Equal(new[] { 15f, 0f, 5f }, new[] { HeadAngles(s).x, HeadAngles(s).y, HeadAngles(s).z }.Select(a => (float)System.Math.Round(a, 2)));
			}
		}

		/// <summary>
		/// Each row gives the left screen's scale x, y and offset x, y, then the same for the
		/// right. 2D shows the whole texture on both screens. 3DOU gives each screen half the
		/// height: the left starts at y offset 0.5 and the right at 0.
		/// </summary>
		[Theory]
		[InlineData("2D", 1f, 1f, 0f, 0f, 1f, 1f, 0f, 0f)]
		[InlineData("3DOU", 1f, 0.5f, 0f, 0.5f, 1f, 0.5f, 0f, 0f)]
		public void TheMovieTypeSetsTheScreensTiling(string type, float lsx, float lsy, float lox, float loy, float rsx, float rsy, float rox, float roy)
		{
			string dir = Session.Temp();
			using (var s = Cinema(Film(dir, 600, null), type))
			{
				Material l = s.Get<Renderer>("CinemaScreen_Left").material, r = s.Get<Renderer>("CinemaScreen_Right").material;
				Assert.Equal(new[] { lsx, lsy, lox, loy, rsx, rsy, rox, roy },
					new[] { l.mainTextureScale.x, l.mainTextureScale.y, l.mainTextureOffset.x, l.mainTextureOffset.y, r.mainTextureScale.x, r.mainTextureScale.y, r.mainTextureOffset.x, r.mainTextureOffset.y });
			}
			Directory.Delete(dir, true);
		}

		[Fact]
		public void AMissingMovieLeavesThePlayerInErrorAndNoDataContainerPlaysNothing()
		{
			// With no startMovie call the player stays NOT_READY and nothing throws.
			using (var s = new Session("android", "cinema"))
			{
				var lines = s.Run("wait 0.5");
				Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.NOT_READY, Video(s).GetCurrentState());
				Assert.DoesNotContain(lines, l => l.StartsWith("Exception"));
			}
			// A movie path that does not exist puts the player in ERROR, and Escape still quits.
			using (var s = Cinema("/nowhere/film.mp4"))
			{
				Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.ERROR, Video(s).GetCurrentState());
				Assert.Contains("Quit", s.Run("key Escape"));
			}
		}
	}
}
