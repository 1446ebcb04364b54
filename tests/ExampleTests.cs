using System;
using System.IO;
using Xunit;

/// <summary>
/// The start as a new user tries it: typed lines in, what the game prints out, and a second run
/// that loads what the first saved.
/// </summary>
public class ExampleTests : GameTest
{
	static string Run(string lines)
	{
		TextReader stdin = Console.In;
		TextWriter stdout = Console.Out;
		StringWriter output = new StringWriter();
		try
		{
			Console.SetIn(new StringReader(lines));
			Console.SetOut(output);
			Program.Main();
		}
		finally
		{
			Console.SetIn(stdin);
			Console.SetOut(stdout);
		}
		return output.ToString();
	}

	[Fact]
	public void WalkThroughSavesAndTheNextRunLoadsIt()
	{
		string prefs = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
		File.Delete(prefs);
		try
		{
			string first = Run("W 30\nscreen\nMouse0\nwait 0.3\nMouse0\nwait 0.3\nMouse0\nwait 1\nscreen\nD 20\nMouse0\nwait 5\nA 40\nA 30\nwait 5\n");
			Assert.Contains("Alert: GOT LIKER", first);
			Assert.Contains("HUD dock: shown, icons: [Icon]Liker (chosen)", first);
			Assert.Contains("HUD LikesCount: 3", first);
			Assert.Contains("Alert: PROGRESS SAVED", first);
			Assert.Contains("Scene loaded: 03Atlantis", first);
			Assert.DoesNotContain("Error:", first);

			string second = Run("wait 0.5\nscreen\nH\n");
			Assert.Contains("icons: [Icon]Liker (chosen)", second);
			Assert.Contains("HUD RankCount: 4/10", second);
			Assert.Contains("Scene loaded: 04Axis", second);
		}
		finally
		{
			File.Delete(prefs);
		}
	}
}
