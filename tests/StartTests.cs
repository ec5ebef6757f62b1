/*
 * For each build and level pair, checks that the level loads within four simulated seconds and
 * prints no line starting with Exception or Error.
 */
using System.Linq;
using Xunit;

namespace CinemaTests
{
	public class StartTests
	{
		[Theory]
		[InlineData("android", "0")]
		[InlineData("android", "androidMenu")]
		[InlineData("android", "setupZone")]
		[InlineData("android", "cinema")]
		[InlineData("android", "cinemaSdcard")]
		[InlineData("android", "cinemaFree")]
		[InlineData("pc", "0")]
		public void EachLevelLoadsWithNoException(string build, string level)
		{
			using (var s = new Session(build, level))
			{
				var lines = s.Run("wait 4");
				Assert.Contains(lines, l => l.StartsWith("Loaded level"));
				Assert.DoesNotContain(lines, l => l.StartsWith("Exception") || l.StartsWith("Error"));
			}
		}
	}
}
