/*
 * Checks that a grade-up on the Upgrade scene takes its price, saves the new grade and opens
 * Main's slot 3, and that the button is off when money runs short or the grade is at the top.
 */
using System.IO;
using Xunit;

public class UpgradeTests
{
	[Fact]
	public void GradeUpPaysAndLiftsTheGradesLockInMain()
	{
		using (Play p = new Play().Saved(5000, grade: 2).Start())
		{
			Assert.Contains("scene: Upgrade", p.Run("click StartButton", "tap Nejiko", "click UpgradeButton", "show"));
			string upgraded = p.Run("click Normal/GradeUpButton", "show");
			// The label shows one more than the stored grade: stored 3 reads Grade 4; the price of
			// 3000 leaves 5000 - 3000 = 2000.
			Assert.Contains("label GradeLabel: Grade 4", upgraded);
			Assert.Contains("label PriceLabel: Next grade: 8000G", upgraded);
			Assert.Contains("<grade>3</grade>", File.ReadAllText(Path.Combine(p.Dir, "MachineData")));
			string main = p.Run("click BackButton", "click BackButton", "tap Machine", "show");
			Assert.Contains("label MoneyLabel: 2000", main);
			Assert.Contains("button Slot3Button\n", main);
		}
	}

	[Fact]
	public void GradeUpIsGreyedWhenMoneyIsShortOrAtTheTopGrade()
	{
		using (Play p = new Play().Saved(2999, grade: 2).Start())
		{
			p.Run("click StartButton", "click MenuButton", "click UpgradeButton");
			Assert.Contains("GradeUpButton is off", p.Run("click Normal/GradeUpButton"));
			Play.App.user.money = 1000000;
			Play.App.machine.grade = 7;
			// Upgrade is reloaded so its labels pick up the grade and money set above.
			string top = p.Run("load Upgrade", "show");
			Assert.Contains("label PriceLabel: Top grade", top);
			Assert.Contains("GradeUpButton is off", p.Run("click Normal/GradeUpButton"));
			Assert.Equal(7, Play.App.machine.grade);
		}
	}
}
