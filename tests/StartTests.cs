using System.IO;
using Xunit;

public class StartTests
{
	[Fact]
	public void FirstStartEntersTheTutorialWithSavingOff()
	{
		using (Play p = new Play().Start())
		{
			Assert.Contains("scene: Title", p.Run("show"));
			Assert.True(Play.App.isTutorial);
			Assert.Contains("scene: Tutorial_Main", p.Run("click StartButton", "show"));
			p.Run("quit");
			Assert.Contains("Save Ignored", p.Log.ToString());
			Assert.False(File.Exists(Path.Combine(p.Dir, "UserData")));
		}
	}

	[Fact]
	public void SavedProgressLoadsIntoMain()
	{
		using (Play p = new Play().Saved(4321, grade: 2).Start())
		{
			string shown = p.Run("click StartButton", "show");
			Assert.Contains("scene: Main", shown);
			Assert.Contains("label MoneyLabel: 4321", shown);
			Assert.Equal(2, Play.App.machine.grade);
			Assert.Equal(42, Play.App.user.shippedRobotQuantity.Length);
		}
	}
}
