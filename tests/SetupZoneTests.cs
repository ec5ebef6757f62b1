/*
 * Checks the setup zone's size and IPD buttons and how they are saved and used. Values are stored
 * in config.txt as "shift;ipd", and the cinema level applies them. Lit reports which of the ten
 * numbered buttons of a row show "button_on". The tests compare those lit counts and the VROneSDK
 * values against files that are written, missing or malformed. Judging by the expected values,
 * each IPD button adds 0.002, for example 0.064 lights 7 buttons and 0.068 lights 9. Each size
 * button lowers the shift by 0.005, for example 0 lights 8 buttons and 0.01 lights 6.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using VROne;
using Xunit;

namespace CinemaTests
{
	public class SetupZoneTests
	{
		static string Config(Session s) { return s.Data + "\\config.txt"; }

		static int[] Lit(Session s, string prefix)
		{
			return Enumerable.Range(1, 10).Where(n => s.Get<SpriteRenderer>(prefix + n).sprite.name == "button_on").ToArray();
		}

		[Fact]
		public void SizeAndIpdAreSavedAndTheCinemaAppliesThem()
		{
			using (var s = new Session("android", "setupZone"))
			{
				s.Run("wait 0.1", "look size_btn3", "wait 1");
				Assert.Equal(new[] { 1, 2, 3 }, Lit(s, "size_btn"));
				s.Run("look ipd_btn9", "wait 0.1");
				// An IPD button applies its value to the SDK at once, within 0.1 s.
				Assert.Equal(0.068f, VROneSDK.sharedInstance.IPD);
				Assert.Equal(Enumerable.Range(1, 9), Lit(s, "ipd_btn"));
				s.Run("wait 15", "look Settings Screen", "wait 1");
				var lines = s.Run("look save_btn", "wait 2");
				string[] saved = File.ReadAllText(Config(s)).Trim().Split(';');
				// Compared to three decimals, because the stored shift is a float formatted as
				// text.
				Assert.Equal(0.025f, float.Parse(saved[0], CultureInfo.InvariantCulture), 3);
				Assert.Equal("0.068", saved[1]);
				// Saving also loads the cinema level, and its head takes on the saved IPD and
				// shift.
				Assert.Contains("Loaded level 3 cinema", lines);
				var head = s.Get<VROneSDKHead>("VROneSDKHead");
				Assert.Equal(new[] { 0.068f, float.Parse(saved[0], CultureInfo.InvariantCulture) }, new[] { head.IPD, head.ImageShift });
			}
			// Saved while the shift still moves, on a phone whose locale writes a decimal comma.
			CultureInfo culture = CultureInfo.CurrentCulture;
			// de-DE formats decimals with a comma. The file must still hold dots, so that it
			// parses back the same way in every culture.
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				using (var s = new Session("android", "setupZone"))
				{
					s.Run("wait 0.1", "look size_btn1", "wait 0.1", "look Settings Screen", "wait 0.1", "look save_btn", "wait 2");
					Assert.Equal("0.035;0.064", File.ReadAllText(Config(s)).Trim());
					Assert.Equal(0.035f, s.Get<VROneSDKHead>("VROneSDKHead").ImageShift);
				}
			}
			finally { CultureInfo.CurrentCulture = culture; }
		}

		[Theory]
		[InlineData(null)]
		[InlineData("junk")]
		public void NoFileOrAMalformedOneGivesTheDefaults(string content)
		{
			using (var s = new Session("android", "setupZone"))
			{
				// A null content writes no file at all. Either way, the file is written only after
				// the Session exists, and before the first wait.
				if (content != null) File.WriteAllText(Config(s), content);
				s.Player.Command("wait 0.1");
				Assert.Equal(new[] { 0f, 0.064f }, new[] { VROneSDK.sharedInstance.ImageShift, VROneSDK.sharedInstance.IPD });
				// The defaults are a shift of 0 and an IPD of 0.064, which light 8 size buttons
				// and 7 IPD buttons. The setup zone runs its own BlackSmearCorrection variant.
				Assert.Equal(Enumerable.Range(1, 8), Lit(s, "size_btn"));
				Assert.Equal(Enumerable.Range(1, 7), Lit(s, "ipd_btn"));
				Assert.True(s.Get<BlackSmearCorrectionSetupZone>("VROneSDK").enabled);
				Assert.False(s.Get<BlackSmearCorrection>("VROneSDK").enabled);
			}
		}

		[Fact]
		public void ASavedFileLightsTheButtonsUpToItsValues()
		{
			using (var s = new Session("android", "setupZone"))
			{
				// A trailing newline in the file is accepted.
				File.WriteAllText(Config(s), "0.01;0.06\n");
				s.Run("wait 0.1");
				Assert.Equal(new[] { 0.01f, 0.06f }, new[] { VROneSDK.sharedInstance.ImageShift, VROneSDK.sharedInstance.IPD });
				Assert.Equal(Enumerable.Range(1, 6), Lit(s, "size_btn"));
				Assert.Equal(Enumerable.Range(1, 5), Lit(s, "ipd_btn"));
			}
		}

		[Fact]
		public void TheCinemaKeepsTheSavedShiftAndIpdAndPinsTheViewer()
		{
			using (var s = new Session("android", "cinema"))
			{
				File.WriteAllText(Config(s), "0.02;0.06");
				s.Run("wait 0.1");
				Assert.True(s.Get<BlackSmearCorrection>("VROneSDK").enabled);
				Assert.False(s.Get<BlackSmearCorrectionSetupZone>("VROneSDK").enabled);
				Assert.Equal(new[] { 0.02f, 0.06f }, new[] { VROneSDK.sharedInstance.ImageShift, VROneSDK.sharedInstance.IPD });
				// Within 0.1 s, the cinema puts back both the saved IPD and its fixed viewer
				// position.
				VROneSDK.sharedInstance.IPD = 0.07f;
				CinemaPlayer.Player.Named("VROneSDK").transform.position = Vector3.zero;
				s.Run("wait 0.1");
				Assert.Equal(0.06f, VROneSDK.sharedInstance.IPD);
				Assert.Equal(new Vector3(-1.26884f, 2.308321f, -4.733445f), CinemaPlayer.Player.Named("VROneSDK").transform.position);
			}
			// Dispose deletes the previous session's config.txt, so this session starts from the
			// defaults.
			using (var s = new Session("android", "cinema"))
			{
				s.Run("wait 0.1");
				Assert.Equal(new[] { 0f, 0.064f }, new[] { VROneSDK.sharedInstance.ImageShift, VROneSDK.sharedInstance.IPD });
			}
		}
	}
}
