/*
 * Plays the scripted tutorials, the first-start one through Main, Menu and Design and the vintage
 * machine's repair, by clicking the message window along and checking what each step shows. Saving
 * stays off while a tutorial runs, so the tests check that the files change only once it ends.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class TutorialTests
{
	// Clicks the message window n times (a click finishes the typing, the next goes on).
	static string[] Next(int n, params string[] then)
	{
		// Next(2, "x") gives {"click MessageWindow", "click MessageWindow", "x"}.
		string[] c = new string[n + then.Length];
		for (int i = 0; i < n; i++) c[i] = "click MessageWindow";
		then.CopyTo(c, n);
		return c;
	}

	[Fact]
	public void FirstStartPlaysEveryTutorialThroughToMainWithSavingOn()
	{
		using (Play p = new Play().Start())
		{
			p.Run("click StartButton");
			// Seeded (after the machine's own seeding) for a draw that would give robot 1 if the tutorial
			// machine could make it: the design tutorial points at item 0, robot 0.
			Random.seed = 2;
			p.Run(Next(4, "tap Machine"));
			p.Run(Next(2, "click FuelButton", "click FuelPanel/0", "click Slot2Button", "click MaterialPanel/0", "click OKButton"));
			p.Run(Next(2, "wait 6"));
			Assert.Contains("label Message: A robot came out!", p.Run("show"));
			p.Run(Next(2, "click ShippingButton"));
			// Tilting down and waiting 15 seconds ships the robot, counted by TotalShippingLabel.
			p.Run(Next(2, "tilt 0 -1", "wait 15"));
			Assert.Contains("label TotalShippingLabel: 1", p.Run("show"));
			// Nine clicks go through the shipping talk to the menu hint.
			Assert.Contains("label Message: Tap me to open the menu.", p.Run(Next(9, "show")));
			string menu = p.Run("tap Nejiko", "show");
			Assert.Contains("scene: Tutorial_Menu", menu);
			Assert.Contains("button DesignButton (off)", menu);
			// Back is off in the tutorial menu, so the next step must be DesignButton.
			Assert.Contains("BackButton is off", p.Run("click BackButton"));

			Assert.Contains("scene: Tutorial_Design", p.Run(Next(3, "click DesignButton", "show")));
			string detail = p.Run(Next(3, "click 0/0", "show"));
			Assert.Contains("label DetailName: Bolty", detail);
			Assert.Contains("button BackButton (off)", detail);
			p.Run(Next(2, "wait 3"));
			Assert.True(Play.App.isTutorial);
			// The tutorial is still on and nothing is saved until its last messages are clicked
			// through.
			Assert.False(File.Exists(Path.Combine(p.Dir, "UserData")));
			string main = p.Run(Next(3, "show"));
			Assert.Contains("scene: Main", main);
			Assert.DoesNotContain("MessageWindow", main);
			Assert.Contains("Exit Tutorial", p.Log.ToString());
			Assert.False(Play.App.isTutorial);
			// Leaving the tutorial writes UserData for the first time.
			Assert.True(File.Exists(Path.Combine(p.Dir, "UserData")));
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void FirstChangeToVintageAsksForTheRepairFeeThenMainHoldsIt()
	{
		// 4500 covers the 3500 fee, leaving 1000 once paid.
		using (Play p = new Play().Saved(4500).Start())
		{
			Assert.Contains("scene: Tutorial_NewMachine", p.Run("click StartButton", "click MenuButton", "click UpgradeButton", "click Vintage/UseButton", "show"));
			string machineFile = Path.Combine(p.Dir, "MachineData");
			// Nothing is saved until the tutorial ends.
			Assert.Contains("<activeMachine>Normal</activeMachine>", File.ReadAllText(machineFile));
			string ask = p.Run(Next(16, "show"));
			Assert.Contains("label Message: The repair costs 3500G.", ask);
			Assert.Contains("label DialogMessage: Pay 3500G to repair the vintage machine?", ask);
			// Cancelling the payment dialog leads to a plea, and four more clicks bring the dialog
			// back.
			Assert.Contains("label Message: Are you sure?", p.Run("click DialogCancel", "show"));
			Assert.Contains("label DialogTitle: Repair", p.Run(Next(4, "show")));
			string paid = p.Run("click DialogOK", "show");
			Assert.Contains("label MoneyLabel: 1000", paid);
			Assert.Contains("label Message: Thank you!", paid);
			Assert.Contains("scene: Main", p.Run(Next(4, "show")));
			Assert.True(Play.App.user.checkVintageMachineTutorial);
			Assert.Contains("<money>1000</money>", File.ReadAllText(Path.Combine(p.Dir, "UserData")));
			Assert.Contains("<activeMachine>Vintage</activeMachine>", File.ReadAllText(machineFile));
			// The vintage machine opens with Fiber in slot 1.
			Assert.Contains("Slot1Button/Label: Fiber", p.Run("tap Machine", "show"));
			// Once repaired, a change needs no tutorial.
			Assert.Contains("scene: Main", p.Run("click CancelButton", "click MenuButton", "click UpgradeButton", "click Normal/UseButton", "show"));
			Assert.Equal(MachineKinds.Normal, Play.App.machine.activeMachine);
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void RepairFeeIsOneGoldWhenMoneyIsShortAndTheLastCancelAsksAgain()
	{
		// 800 is less than the 3500 fee, so the fee asked is 1G and paying leaves 799.
		using (Play p = new Play().Saved(800).Start())
		{
			// The tutorial scene is loaded directly rather than reached through the Upgrade menu.
			p.Run("click StartButton", "load Tutorial_NewMachine");
			Assert.Contains("Pay 1G to repair", p.Run(Next(16, "show")));
			p.Run("click DialogCancel");
			p.Run(Next(4, "click DialogCancel"));
			Assert.Contains("label DialogTitle: Repair", p.Run(Next(2, "show")));
			// Cancel on the last plea types it again, then asks again.
			string again = p.Run("click DialogCancel", "show");
			Assert.Contains("label Message: Please!", again);
			Assert.DoesNotContain("DialogTitle", again);
			Assert.Contains("label DialogTitle: Repair", p.Run(Next(2, "show")));
			Assert.Contains("label MoneyLabel: 799", p.Run("click DialogOK", "show"));
		}
	}
}
