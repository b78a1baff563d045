/*
 * Covers what happens as a session starts: the first start's tutorial with saving off, loading
 * saved files, widening saves made when there were fewer robots to 42 entries, keeping one
 * ApplicationController across scene loads, recovering damaged files from .tmp copies, and a save
 * that fails when its cache copy can't be written. Write puts raw XML in the session's folder
 * before Start, so the game reads it as its saved state.
 */
using System.IO;
using System.Text.RegularExpressions;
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
			// During the tutorial quit only logs "Save Ignored", so no UserData file exists yet.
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

	static void Write(Play p, string file, string xml)
	{
		// Only the XML declaration is added; callers pass cut-off XML on purpose to make a damaged
		// file.
		File.WriteAllText(Path.Combine(p.Dir, file), "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + xml);
	}

	[Fact]
	public void OldSavedDataIsWidenedTo42RobotsAndSavedBackThroughTheCacheCopy()
	{
		using (Play p = new Play())
		{
			// Saved when there were two robots.
			Write(p, "UserData", "<UserData><money>500</money><possessionsDesign><boolean>true</boolean></possessionsDesign><shippedRobotQuantity><int>3</int><int>4</int></shippedRobotQuantity><checkDesign /><shippingQuantityAchievement /><unifiedPoolAhievement /></UserData>");
			Write(p, "MachineData", "<MachineData><grade>1</grade><fuel>-1</fuel><slot1>0</slot1><slot2>-1</slot2><slot3>-1</slot3></MachineData>");
			Write(p, "FactoryData", "<FactoryData><robots><int>1</int><int>2</int></robots></FactoryData>");
			p.Start();
			string shown = p.Run("click StartButton", "show");
			Assert.Contains("label MoneyLabel: 500", shown);
			// FactoryData.robots holds a count per robot id: {1, 2} shows one Robot0 and two
			// Robot1.
			Assert.Contains("Robot: Robot0, Robot1, Robot1\n", shown);
			Assert.Contains("UserData.shippedRobotQuantity Update", p.Log.ToString());
			Assert.Contains("FactoryData.robots Update", p.Log.ToString());
			// Old arrays are padded with zeros to 42: {3, 4} becomes {3, 4, 0, ...}.
			Assert.Equal(new[] { 3, 4, 0 }, Play.App.user.shippedRobotQuantity[0..3]);
			Assert.Equal(42, Play.App.user.unifiedPoolAhievement.Length);
			p.Run("quit");
			// After quit each saved file must match its copy in cache/ as name.tmp.
			foreach (string name in new[] { "UserData", "MachineData", "FactoryData" })
				Assert.Equal(File.ReadAllText(Path.Combine(p.Dir, "cache", name + ".tmp")), File.ReadAllText(Path.Combine(p.Dir, name)));
			string factory = File.ReadAllText(Path.Combine(p.Dir, "FactoryData"));
			// Split gives one more piece than there are <int> tags, hence the - 1.
			Assert.Equal(42, factory.Split("<int>").Length - 1);
		}
	}

	[Fact]
	public void ASecondLoadDoesNotStartTheApplicationAgain()
	{
		using (Play p = new Play().Saved(700).Start())
		{
			ApplicationController first = Play.App;
			p.Run("click StartButton", "load Load");
			// The money set between loads survives the second load, showing the same user object
			// was kept.
			Play.App.user.money = 1;
			p.Run("load Load");
			Assert.Contains("scene: Title", p.Run("show"));
			Assert.Same(first, Play.App);
			Assert.Equal(1, Play.App.user.money);
			Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(ApplicationController)));
			Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(Localization)));
			Assert.Single(Regex.Matches(p.Log.ToString(), "Application Startup"));
		}
	}

	[Fact]
	public void DamagedFilesAreRecoveredFromTheirTmpCopiesCacheFirstAndTheMachineGradeIsSalvaged()
	{
		using (Play p = new Play())
		{
			Write(p, "UserData", "<UserData><money>9");
			// UserData is cut off and has two copies; the test expects the cache one (300), not
			// UserData.tmp at the top (200).
			Write(p, "cache/UserData.tmp", "<UserData><money>300</money></UserData>");
			Write(p, "UserData.tmp", "<UserData><money>200</money></UserData>");
			// No .tmp copy of the machine: only its grade is read from what is left.
			Write(p, "MachineData", "<MachineData><isWork>true</isWork><grade>5</grade><fuel>2</fu");
			// FactoryData has only a top-level .tmp copy, which supplies robots[1] = 4 and is then
			// padded to 42 entries.
			Write(p, "FactoryData", "<FactoryData><robots><int>1</in");
			Write(p, "FactoryData.tmp", "<FactoryData><robots><int>0</int><int>4</int></robots></FactoryData>");
			p.Start();
			string log = p.Log.ToString();
			Assert.Contains("Recovery UserData", log);
			Assert.Contains("Salvage MachineGrade : 5", log);
			Assert.Contains("Recovery FactoryData", log);
			Assert.Equal(300, Play.App.user.money);
			Assert.Equal(5, Play.App.machine.grade);
			// The salvaged machine keeps only its grade, so isWork is false though the damaged
			// file said true.
			Assert.False(Play.App.machine.isWork);
			Assert.Equal(4, Play.App.factory.robots[1]);
			Assert.Equal(42, Play.App.factory.robots.Length);
			Assert.False(Play.App.isTutorial);
		}
	}

	[Fact]
	public void FilesWhoseTmpCopiesAreDamagedTooStartAfreshButKeepTheMachineGrade()
	{
		using (Play p = new Play())
		{
			Write(p, "UserData", "<UserData><money>9");
			Write(p, "cache/UserData.tmp", "<UserData><mon");
			Write(p, "MachineData", "<MachineData><grade>5</grade><fu");
			Write(p, "cache/MachineData.tmp", "<MachineData><gra");
			Write(p, "FactoryData", "<FactoryData><robots><int>1</in");
			Write(p, "cache/FactoryData.tmp", "<FactoryData><rob");
			p.Start();
			Assert.Empty(UnityEngine.EngineHost.Errors);
			// 100 is the fresh start's money; grade 5 still comes from the cut-off MachineData.
			Assert.Equal(100, Play.App.user.money);
			Assert.Equal(5, Play.App.machine.grade);
			Assert.Contains("scene: Main", p.Run("click StartButton", "show"));
		}
	}

	[Fact]
	public void ASaveThatCannotWriteItsCacheCopyFailsAndKeepsTheFile()
	{
		using (Play p = new Play().Saved(500).Start())
		{
			p.Run("click StartButton");
			// Removing cache/ makes the .tmp copy unwritable, so save returns false and UserData
			// keeps 500.
			Directory.Delete(Path.Combine(p.Dir, "cache"), true);
			Play.App.user.money = 1;
			Assert.False(Play.App.user.save());
			Assert.Contains("<money>500</money>", File.ReadAllText(Path.Combine(p.Dir, "UserData")));
		}
	}
}
