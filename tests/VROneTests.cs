/*
 * Checks the VROneSDK view rig and the animated scene objects by running levels and reading
 * transforms, lights, materials and printed lines. Find looks up objects through the player's
 * static Named lookup. The rotations and scales of the animated objects are sampled at fixed wait
 * times, so the expected values depend on those waits.
 */
using System.Linq;
using UnityEngine;
using VROne;
using Xunit;

namespace CinemaTests
{
	public class VROneTests
	{
		static Transform Find(string name) { return CinemaPlayer.Player.Named(name).transform; }

		[Fact]
		public void TheSdkStartsTheViewAndIsKeptAcrossLoads()
		{
			using (var s = new Session("android", "setupZone"))
			{
				var lines = s.Run("wait 0.1");
				// On start the SDK switches the view on, sets a 100 fps target and keeps the
				// screen from sleeping. Distortion stays off.
				Assert.Contains("VR One view on", lines);
				Assert.Equal(100, Application.targetFrameRate);
				Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
				VROneSDKHead head = s.Get<VROneSDKHead>("VROneSDKHead");
				Assert.False(head.isDistortionEnabled);
				GameObject rig = CinemaPlayer.Player.Named("VROneSDK");
				s.Run("look Settings Screen", "wait 1", "look save_btn", "wait 1");
				Assert.Equal("cinema", Application.loadedLevelName);
				// Moving to the cinema level keeps the same rig object, and no second copy of it
				// appears.
				Assert.Same(rig, CinemaPlayer.Player.Named("VROneSDK"));
				Assert.Single(Engine.AllObjects, go => go.name == "VROneSDK");
			}
		}

		[Fact]
		public void StereoDeveloperModeAndTheLutNameFollowTheirRules()
		{
			using (var s = new Session("android", "setupZone"))
			{
				s.Run("wait 0.1");
				VROneSDK sdk = VROneSDK.sharedInstance;
				sdk.runsInStereMode = false;
				// When the view is not in stereo mode, IPD reads 0. When it is, IPD reads the
				// default.
				Assert.Equal(0f, sdk.IPD);
				sdk.runsInStereMode = true;
				Assert.Equal(VROneSDK.VROneSDKDefaultIPD, sdk.IPD);
				sdk.documentsLUTName = "lut";
				// A LUT name is ignored unless developerMode is on. Switching developerMode off
				// clears it again.
				Assert.Null(sdk.documentsLUTName);
				sdk.developerMode = true;
				// Turning developerMode on restarts the view, which prints off and then on.
				// Setting it to true again prints nothing.
				Assert.Equal(new[] { "VR One view off", "VR One view on" }, s.Run());
				sdk.developerMode = true;
				Assert.Empty(s.Run());
				sdk.documentsLUTName = "lut";
				Assert.Equal("lut", sdk.documentsLUTName);
				sdk.developerMode = false;
				Assert.Null(sdk.documentsLUTName);
			}
		}

		[Fact]
		public void TheRecenterItemCountsDownOnTheCursorThenRecentres()
		{
			using (var s = new Session("android", "cinema"))
			{
				s.Run("wait 3.1");
				HeadTrackingAndroid.orientation = Quaternion.Euler(0, 50, 0);
				s.Run("item Recenter Item");
				Transform icon = Find("Recenter Icon(Clone)");
				Assert.Same(Find("VRCursor"), icon.parent);
				// Each sample is read in the middle of a second, so the three reads see 3, 2 and
				// 1.
				var counted = Enumerable.Range(0, 3).Select(i => { s.Run("wait 0.5"); string t = s.Get<TextMesh>("Recenter Icon(Clone)/Countdown").text; s.Run("wait 0.5"); return t; }).ToArray();
				Assert.Equal(new[] { "3", "2", "1" }, counted);
				s.Run("wait 0.1");
				Assert.Null(CinemaPlayer.Player.Named("Recenter Icon(Clone)"));
				// Once the countdown ends, the icon is removed and the head's 50 degree yaw is
				// reset to zero.
				Assert.Equal(Vector3.zero, Find("VROneSDKHead").eulerAngles);
			}
		}

		[Fact]
		public void TheCompanionAppItemLaunchesOnlyOnceInstalled()
		{
			using (var s = new Session("android", "cinema"))
			{
				s.Run("wait 0.1");
				Assert.Empty(s.Run("item Media App Item"));
				// Before the package is installed, the item prints nothing. After installation, it
				// prints one LaunchApp line.
				Assert.Equal(new[] { "LaunchApp de.zenlelio.mmd.vronemedia" }, s.Run("install de.zenlelio.mmd.vronemedia", "item Media App Item"));
			}
		}

		[Theory]
		[InlineData("setupZone")]
		[InlineData("cinema")]
		public void AutoResetRecentresOnceAboutThreeSecondsAfterStart(string level)
		{
			using (var s = new Session("android", level))
			{
				s.Run("wait 1");
				HeadTrackingAndroid.orientation = Quaternion.Euler(0, 40, 0);
				s.Run("wait 1.9");
				// At 2.9 s the head still shows the 40 degree yaw. Between 2.9 s and 3.1 s it is
				// reset exactly once, and it is not reset during the next four seconds.
				Assert.Equal(40f, Find("VROneSDKHead").eulerAngles.y, 2);
				Assert.Single(s.Run("wait 0.2"), "Auto Orientation Reset");
				Assert.Equal(Vector3.zero, Find("VROneSDKHead").eulerAngles);
				Assert.DoesNotContain("Auto Orientation Reset", s.Run("wait 4"));
			}
		}

		[Fact]
		public void TheMenuSpheresTurnAndPulseInTurn()
		{
			using (var s = new Session("android", "androidMenu"))
			{
				s.Run("wait 0.2");
				float[] x = Enumerable.Range(1, 5).Select(n => Find("sphere" + n).localScale.x).ToArray();
				// At 0.2 s, sphere1 is the one enlarged, while sphere2 and sphere3 stay at the
				// base scale of 2.54.
				Assert.Equal(new[] { 2.94f, 2.54f, 2.54f }, x.Take(3).Select(v => (float)System.Math.Round(v, 2)));
				s.Run("wait 0.2");
				// By 0.4 s, sphere1 has begun to shrink and the pulse has moved on to sphere2.
				Assert.True(Find("sphere1").localScale.x < 3.1f && Find("sphere2").localScale.x > 2.54f);
				s.Run("wait 0.6");
				// At 1.0 s, the menu sphere's rotation angle equals fifty steps of
				// Euler(0.5,0.5,0.5), to the nearest whole degree.
				Assert.Equal(50 * Quaternion.Angle(Quaternion.identity, Quaternion.Euler(0.5f, 0.5f, 0.5f)), Quaternion.Angle(Quaternion.identity, Find("Menu Sphere").rotation), 0);
				s.Run("wait 0.72");
				// By 1.72 s, all five spheres are back at the base scale.
				Assert.All(Enumerable.Range(1, 5), n => Assert.Equal(2.54f, Find("sphere" + n).localScale.x, 4));
			}
		}

		[Fact]
		public void TheUniverseAndTheDemoLogoTurnAtTheirRates()
		{
			using (var s = new Session("android", "setupZone"))
			{
				Vector3 start = Find("Demo Logo").position;
				s.Run("wait 2");
				// In two seconds, the Universe turns 1 degree about z. The logo turns 90 degrees
				// about y and shifts by (-1,0,1).
				Assert.Equal(1f, Find("Universe").eulerAngles.z, 2);
				Transform logo = Find("Demo Logo");
				Assert.Equal(90f, logo.eulerAngles.y, 1);
				Vector3 moved = logo.position - start;
				Assert.Equal(new[] { -1f, 0f, 1f }, new[] { moved.x, moved.y, moved.z }.Select(v => (float)System.Math.Round(v, 2)));
			}
		}

		[Fact]
		public void ThePlaylistTunnelTurnsAboutY()
		{
			string dir = Session.Temp();
			// The pc build runs with an empty temp folder as its current directory.
			System.IO.Directory.SetCurrentDirectory(dir);
			using (var s = new Session("pc"))
			{
				s.Run("wait 1");
				Assert.Equal(3.2f, Find("Tunnel").eulerAngles.y, 2);
			}
			System.IO.Directory.Delete(dir, true);
		}

		[Fact]
		public void TheFilmedScreenTintsTheCinemaLightsAndSubtitlesDrawInFront()
		{
			using (var s = new Session("android", "cinema"))
			{
				s.Run("film 1 0 0", "wait 10");
				Light dyn = s.Get<Light>("Dynamic Light"), audience = s.Get<Light>("Audience Light"), lamp = s.Get<Light>("lamp7_light1_left");
				// Ten seconds after the film command, the audience light, the lamp and the light
				// shaft have taken on the values below. The shaft's emission matches its color.
				Assert.Equal(new[] { 1.2f, 0f, 0.5f, 1f }, new[] { audience.color.r, audience.color.g, audience.intensity, dyn.intensity }.Select(v => (float)System.Math.Round(v, 2)));
				Assert.Equal(0.5f, lamp.color.r, 2);
				Material shaft = s.Get<Renderer>("MT_lightshaft").material;
				Assert.Equal(new[] { 0.5f, 0.6f }, new[] { shaft.color.r, shaft.color.a }.Select(v => (float)System.Math.Round(v, 2)));
				Assert.Equal(shaft.color, shaft.GetColor("_Emission"));
				Assert.Equal("Transparent/VertexLit", s.Get<Renderer>("logo_left").material.shader.name);
				// Subtitles use the "text" sorting layer. The logo uses a transparent vertex-lit
				// shader.
				Assert.Equal("text", s.Get<Renderer>("SubtitleText").sortingLayerName);
			}
		}
	}
}
