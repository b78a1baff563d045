/*
 * Checks the Localization lookups, the machine setting panel with its costs and grade locks, the
 * unknown-robot sensor notice, timed production, weighted recipe draws, and the robots made up
 * after time away. Each case starts its own Play session from a save made by Saved, whose named
 * arguments set the starting state. Locked, Draws and AssertShares wrap a whole session and reduce
 * it to a list of locked buttons or a table of shares, so each assertion line that calls them runs
 * an independent session.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Languages, the machine's setting panel and robot production.
public class SetupTests
{
	static float FuelBar()
	{
		// FuelBar's x scale tracks remaining fuel: 330 when full, near 0 when empty.
		return Host.FindActive("FuelBar").transform.localScale.x;
	}

	[Fact]
	public void AJapaneseDeviceReadsTheJapaneseTableAndHelpImages()
	{
		CultureInfo culture = CultureInfo.CurrentUICulture;
		// Set before Start, so the language the session picks at startup follows this culture; the
		// old value is restored in finally because the culture stays on this thread after the
		// test.
		CultureInfo.CurrentUICulture = new CultureInfo("ja-JP");
		try
		{
			using (Play p = new Play().Saved(100).Start())
			{
				Assert.Contains("label MenuButton/Label: メニュー", p.Run("click StartButton", "show"));
				string shown = p.Run("click MenuButton", "click HelpButton", "show");
				Assert.Contains("label TitleLabel: ヘルプ", shown);
				Assert.Contains("label BackButton/Label: 戻る", shown);
				HelpSceneController help = Host.FindActive("UI Root").GetComponent<HelpSceneController>();
				Assert.Equal("LocalizedMaterials/Japanese/help01", help.helps[0].material.name);
				Assert.Equal("LocalizedMaterials/Japanese/help05", help.helps[4].material.name);
			}
		}
		finally { CultureInfo.CurrentUICulture = culture; }
	}

	[Fact]
	public void ALanguageWithNoTableFallsBackToEnglishAndAMissingKeyReadsEmpty()
	{
		using (Play p = new Play().Saved(100).Start())
		{
			Localization.setLanguage(SystemLanguage.Japanese);
			Assert.Equal("ヘルプ", Localization.getString("title_help"));
			// The Japanese table has no plural names: the singular stands in.
			Assert.Equal("", Localization.getString("robot_name_0_p"));
			RobotData bolt = Play.App.recipeBook.robots(0).GetComponent<RobotData>();
			Assert.Equal(Localization.getString("robot_name_0"), bolt.getRobotPluralName());
			Localization.setLanguage(SystemLanguage.Unknown);
			// Unknown, having no table, becomes English rather than staying Unknown.
			Assert.Equal(SystemLanguage.English, Localization.getLanguage());
			Assert.Equal("Help", Localization.getString("title_help"));
			Assert.Equal("", Localization.getString("no_such_key"));
			Assert.Equal("LocalizedMaterials/English/help02", Localization.getMaterial("help02").name);
		}
	}

	[Fact]
	public void TheSettingPanelPicksFuelAndMaterialsPaysAndStartsTheMachine()
	{
		// fuel: -1 saves a machine with no fuel chosen, so OKButton starts off even though the
		// total of 10 fits in 100.
		using (Play p = new Play().Saved(100, fuel: -1).Start())
		{
			p.Run("click StartButton");
			string shown = p.Run("tap Machine", "show");
			Assert.Contains("label SettingTitleLabel: Machine settings", shown);
			Assert.Contains("label TotalCostLabel: 10", shown);
			Assert.Contains("button OKButton (off)", shown);
			// Oil and Clod cost 160: more than 100.
			shown = p.Run("click FuelButton", "click 1", "show");
			Assert.Contains("label FuelButton/Label: Oil", shown);
			Assert.Contains("label TotalCostLabel: 160", shown);
			Assert.Contains("button OKButton (off)", shown);
			// Clicking a button that is off returns just the line "OKButton is off".
			Assert.Equal("OKButton is off\n", p.Run("click OKButton"));
			// Coal for fuel, Fiber in slot 2 and slot 1 emptied by RemoveButton bring the total to
			// 50, which 100 covers, so OKButton turns on; paying leaves 100 - 50 = 50.
			shown = p.Run("click FuelButton", "click 0", "click Slot2Button", "click 1", "click Slot1Button", "click RemoveButton", "show");
			Assert.Contains("label Slot1Button/Label: \n", shown);
			Assert.Contains("label Slot2Button/Label: Fiber", shown);
			Assert.Contains("label TotalCostLabel: 50", shown);
			Assert.Contains("button OKButton\n", shown);
			Assert.DoesNotContain("MaterialPanel", shown);
			shown = p.Run("click OKButton", "show");
			Assert.Contains("label MoneyLabel: 50", shown);
			Assert.DoesNotContain("SettingTitleLabel", shown);
			Assert.True(Play.App.machine.isWork);
			Assert.Equal(new[] { -1, 1 }, new[] { Play.App.machine.slot1, Play.App.machine.slot2 });
			Assert.Contains("<isWork>true</isWork>", File.ReadAllText(Path.Combine(p.Dir, "MachineData")));
			Assert.Contains("<money>50</money>", File.ReadAllText(Path.Combine(p.Dir, "UserData")));
			// Cancel leaves the machine and the money as they were.
			shown = p.Run("tap Machine", "click FuelButton", "click 1", "click CancelButton", "show");
			Assert.DoesNotContain("SettingTitleLabel", shown);
			Assert.Contains("label MoneyLabel: 50", shown);
			// fuel stays 0 (Coal) though 1 was picked before Cancel.
			Assert.Equal(0, Play.App.machine.fuel);
		}
	}

	// The buttons that are off on the open setting panel with the fuel and material panels shown.
	static string[] Locked(MachineKinds kind, int grade)
	{
		// Money is set to 100000 so no button is off for cost, only for grade or kind. Names are
		// kept in show order and with repeats, so the expected arrays depend on both.
		using (Play p = new Play().Saved(100000, grade: grade, kind: kind).Start())
		{
			p.Run("click StartButton", "tap Machine", "click FuelButton", "click Slot1Button");
			return Regex.Matches(p.Run("show"), @"button (\S+) \(off\)").Select(m => m.Groups[1].Value).ToArray();
		}
	}

	[Fact]
	public void ButtonsAreLockedByMachineGrade()
	{
		// Each grade step turns on more buttons: grade 0 has Slot3Button and five numbered buttons
		// off, grade 4 only 5, grade 5 none; a vintage machine at grade 0 differs, with only
		// Slot3Button and 0 off.
		Assert.Equal(new[] { "Slot3Button", "2", "2", "3", "4", "5" }, Locked(MachineKinds.Normal, 0));
		Assert.Equal(new[] { "Slot3Button", "2", "3", "4", "5" }, Locked(MachineKinds.Normal, 1));
		Assert.Equal(new[] { "5" }, Locked(MachineKinds.Normal, 4));
		Assert.Empty(Locked(MachineKinds.Normal, 5));
		Assert.Equal(new[] { "Slot3Button", "0" }, Locked(MachineKinds.Vintage, 0));
	}

	[Fact]
	public void TheSensorNoticeShowsFromGrade7OrVintage3WhenTheMixCanMakeAnUnknownRobot()
	{
		using (Play p = new Play().Saved(1000, grade: 6).Start())
		{
			Assert.DoesNotContain("RobotSenserLabel", p.Run("click StartButton", "tap Machine", "show"));
		}
		using (Play p = new Play().Saved(1000, grade: 7).Start())
		{
			Assert.Contains("label RobotSenserLabel: This mix", p.Run("click StartButton", "tap Machine", "show"));
			// Every robot that Clod and Fiber make is known: the notice goes.
			foreach (int id in new[] { 1, 2, 7 }) Play.App.user.updateDesign(id);
			Assert.DoesNotContain("RobotSenserLabel", p.Run("click Slot2Button", "click 1", "show"));
		}
		using (Play p = new Play().Saved(1000, kind: MachineKinds.Vintage, slot1: 1).Start())
		{
			// grade_vin is set after Start but before the panel opens, so the panel sees vintage
			// grade 3.
			Play.App.machine.grade_vin = 3;
			Assert.Contains("label RobotSenserLabel: This mix", p.Run("click StartButton", "tap Machine", "show"));
		}
	}

	[Fact]
	public void TheMachineMakesARobotEachIntervalWhileFuelLasts()
	{
		using (Play p = new Play().Saved(1000).Start())
		{
			p.Run("click StartButton", "tap Machine", "click FuelButton", "click 0", "click OKButton");
			// 6 robots over Coal's 60 seconds is one per 10 seconds, which matches 2 in the first
			// 24; once the fuel runs out "wait 20" adds none.
			string shown = p.Run("wait 24", "show");
			int[] made = Regex.Matches(p.Log.ToString(), @"SpawnRobot ID:(\d+)").Select(m => int.Parse(m.Groups[1].Value)).ToArray();
			Assert.Equal(2, made.Length);
			Assert.Matches(@"Robot: Robot[012], Robot[012]\n", shown);
			Assert.All(made, id => Assert.True(Play.App.user.isHavingDesign(id)));
			// Coal lasts 60 seconds: the bar (330 wide when full) follows what is left.
			Assert.InRange(FuelBar(), 330 * Play.App.machine.remainingFuel / 60 - 15, 330 * Play.App.machine.remainingFuel / 60 + 15);
			p.Run("wait 60");
			Assert.False(Play.App.machine.isWork);
			Assert.Equal(6, Play.App.factory.robotCount());
			Assert.InRange(FuelBar(), 0, 1);
			p.Run("wait 20");
			Assert.Equal(6, Play.App.factory.robotCount());
		}
	}

	// How often each robot id comes out of 4000 draws from the recipes that the two materials allow.
	static float[] Draws(int grade, int money, Recipe.Materials a, Recipe.Materials b)
	{
		using (Play p = new Play().Saved(money, grade: grade).Start())
		{
			RecipeBook book = Play.App.recipeBook;
			Assert.True(book.initRecipeSet(new[] { a, b }));
			// The seed is fixed after Start so the 4000 draws repeat from run to run; each draw
			// adds 1/4000, so the shares sum to 1 and an id of 30 or more would overflow the
			// array.
			UnityEngine.Random.seed = 7;
			float[] share = new float[30];
			for (int i = 0; i < 4000; i++) share[book.nextRobot().GetComponent<RobotData>().robotId] += 1 / 4000f;
			return share;
		}
	}

	// Each allowed robot comes out in its weight's share of the allowed weights (src/Data/Recipes.txt), no other does.
	static void AssertShares(float[] share, params int[] allowed)
	{
		// Ids with any share must equal allowed exactly and in ascending order, since
		// Enumerable.Range yields them ascending.
		Assert.Equal(allowed, Enumerable.Range(0, 30).Where(i => share[i] > 0));
		float[] w = allowed.Select(id => ((Recipe)Play.App.recipeBook.findRecipe(id).GetValue(0)).probability).ToArray();
		// Each share must be within 0.03 of its weight over the total: weights 3 and 1 would
		// expect 0.75 and 0.25.
		for (int i = 0; i < allowed.Length; i++) Assert.InRange(share[allowed[i]], w[i] / w.Sum() - 0.03f, w[i] / w.Sum() + 0.03f);
	}

	[Fact]
	public void RobotsAreDrawnByWeightFromTheRecipesTheMaterialsAndGradeAllow()
	{
		// Fiber and Wood: 0 (always in), 2 (Fiber); from grade 1 also 3 (Wood) and 9 (Fiber Wood).
		AssertShares(Draws(0, 100, Recipe.Materials.Fiber, Recipe.Materials.Wood), 0, 2);
		AssertShares(Draws(1, 100, Recipe.Materials.Fiber, Recipe.Materials.Wood), 0, 2, 3, 9);
		// At grade 1 robot 7 (Clod Fiber) waits until the player has 2500.
		Assert.Equal(0, Draws(1, 100, Recipe.Materials.Clod, Recipe.Materials.Fiber)[7]);
		Assert.InRange(Draws(1, 3000, Recipe.Materials.Clod, Recipe.Materials.Fiber)[7], 0.08f, 0.2f);
		// Play.App here is the one the last Draws session left, read after that session was
		// disposed.
		RecipeBook book = Play.App.recipeBook;
		Assert.Equal(new[] { 3, 8, 19 }, ((Recipe[])book.findRecipe(new[] { Recipe.Materials.Wood, Recipe.Materials.Wood, Recipe.Materials.Wood })).Select(r => r.getRobotData().robotId));
		Assert.Equal(3, book.decomposeMaterials(new[] { Recipe.Materials.Wood, Recipe.Materials.Wood, Recipe.Materials.Wood }).length);
		Assert.False(book.initRecipeSet(new Recipe.Materials[4]));
	}

	[Fact]
	public void TimeAwayIsMadeUpOnReturnUpToFifteenRobots()
	{
		using (Play p = new Play().Saved(1000, grade: 2, robots: new[] { 10 }))
		{
			// Battery (a robot each 5 seconds) was left working 11 seconds ago.
			new MachineData { grade = 2, isWork = true, fuel = 2, slot1 = 0, slot2 = -1, slot3 = -1, remainingFuel = 600, creationInterval = 5, lastLogin = DateTime.Now.AddSeconds(-11) }.save();
			p.Start().Run("click StartButton");
			// The span accepts 11 to 13 seconds for time spent starting; 11 / 5 gives 2 robots,
			// added to the saved count of 10 to make 12.
			Assert.Matches("Suspended Span: 1[1-3]s", p.Log.ToString());
			Assert.Equal(12, Play.App.factory.robotCount());
			p.Run("pause");
			Assert.Contains("<isWork>true</isWork>", File.ReadAllText(Path.Combine(p.Dir, "MachineData")));
			// 1000 seconds at 5 seconds a robot would be 200, but the factory stops at 15 and the
			// 600 seconds of fuel are all spent, so the machine stops.
			Play.App.machine.lastLogin = DateTime.Now.AddSeconds(-1000);
			string shown = p.Run("resume", "show");
			Assert.Equal(15, Play.App.factory.robotCount());
			Assert.Equal(15, Regex.Match(shown, "Robot: (.*)").Groups[1].Value.Split(", ").Length);
			Assert.False(Play.App.machine.isWork);
			Assert.Equal(0, Play.App.machine.remainingFuel);
		}
	}
}
