using System;
using System.IO;
using UnityEngine;
using Xunit;

// The factory floor of Main: shipping and the robots.
public class FactoryTests
{
	static int[] Robots(params int[] idAndCount)
	{
		int[] robots = new int[ApplicationController.ROBOT_VARIETY];
		for (int i = 0; i < idAndCount.Length; i += 2) robots[idAndCount[i]] = idAndCount[i + 1];
		return robots;
	}

	// Saved shipping history: robot id 28 (a Diamond, badge at 10 shipped) shipped `shipped` times.
	static void SavedShipped(int money, int shipped)
	{
		UserData user = new UserData { money = money };
		user.shippedRobotQuantity[28] = shipped;
		user.totalShippedRobotQuantity = shipped;
		user.save();
	}

	static GameObject[] RobotsOnFloor()
	{
		return GameObject.FindGameObjectsWithTag("Robot");
	}

	[Fact]
	public void OpeningTheGateAndTiltingShipsEveryRobotForMoneyAndABadge()
	{
		using (Play p = new Play().Saved(0, fuel: -1, slot1: -1, robots: Robots(0, 2, 28, 1)))
		{
			SavedShipped(500, 9);
			p.Start();
			Assert.Contains("label ShippingButton/Label: Open gate", p.Run("click StartButton", "wait 2", "show"));
			Assert.Contains("label ShippingButton/Label: Close gate", p.Run("click ShippingButton", "show"));
			string shown = p.Run("tilt 0 -1", "show");
			string last = "";
			for (int i = 0; i < 20 && !last.Contains("label MoneyLabel: 8540"); i++) shown += last = p.Run("wait 1", "show");
			Assert.Contains("label ReceiptText: Bolty 20G", shown);
			Assert.Contains("label ReceiptText: Diamond 8000G", shown);
			Assert.Contains("label NotificationText: Badge won: 10 Diamonds shipped!", shown);
			// Every robot gone: shipping mode ends by itself; the labels show the new totals.
			Assert.DoesNotContain("Robot:", last);
			Assert.Contains("label ShippingButton/Label: Open gate\n", last);
			Assert.Contains("label MoneyLabel: 8540", last);
			Assert.Contains("label TotalShippingLabel: 12", last);
			p.Run("quit");
			string saved = File.ReadAllText(Path.Combine(p.Dir, "UserData"));
			Assert.Contains("<money>8540</money>", saved);
			Assert.Equal(0, Play.App.factory.robotCount());
		}
	}

	// Shipping the last robot of other kinds wins the one-kind badge when enough of one kind remain (3 Diamonds).
	[Theory]
	[InlineData(3, true)]
	[InlineData(2, false)]
	public void ShippingTheOddRobotOutWinsTheOneKindBadgeFromThreeDiamonds(int diamonds, bool won)
	{
		using (Play p = new Play().Saved(100, fuel: -1, slot1: -1, robots: Robots(0, 1, 28, diamonds)).Start())
		{
			p.Run("click StartButton", "wait 2");
			// The odd robot rolls into the shipping trigger beyond the gate.
			GameObject odd = Host.FindActive("Robot0");
			odd.transform.position = new Vector3(0, 0.5f, -10);
			string shown = p.Run("wait 0.2", "show");
			Assert.Contains("label ReceiptText: Bolty 20G", shown);
			Assert.Equal(won, shown.Contains("label NotificationText: Badge won: a factory of Diamonds only!"));
			Assert.Equal(won, Play.App.user.unifiedPoolAhievement[28]);
			Assert.Equal(diamonds, RobotsOnFloor().Length);
		}
	}

	[Fact]
	public void TheGateHandleOpensOnlyWhenDraggedPastHalfway()
	{
		using (Play p = new Play().Saved(100, fuel: -1, slot1: -1, robots: Robots(0, 3)).Start())
		{
			p.Run("click StartButton", "wait 2");
			Assert.Contains("Open gate", p.Run("drag GardOpenHandle 2 -8", "show"));
			// Tilting with the gate shut ships nothing.
			Assert.DoesNotContain("ReceiptText", p.Run("tilt 0 -1", "wait 3", "show"));
			Assert.Equal(3, Play.App.factory.robotCount());
			p.Run("tilt 0 0");
			Assert.Contains("Close gate", p.Run("drag GardOpenHandle -3 -8", "show"));
			// While shipping, a tap on the machine opens no setting panel.
			Assert.DoesNotContain("SettingTitleLabel", p.Run("tap Machine", "show"));
			Assert.Contains("Open gate", p.Run("drag GardCloseHandle 3 -10", "show"));
		}
	}

	[Fact]
	public void ARobotWalksAboutActsNowAndThenAndFollowsADraggingFinger()
	{
		using (Play p = new Play().Saved(100, fuel: -1, slot1: -1, robots: Robots(0, 1)).Start())
		{
			p.Run("click StartButton", "wait 2");
			Transform robot = Host.FindActive("Robot0").transform;
			Vector3 start = robot.position;
			bool acted = false, clear = false;
			float walked = 0;
			// Its action comes every 5 to 15 seconds; then wait until the machine does not hide it from the camera
			// and it is clear of the walls and the belt, which would take it from the finger.
			for (int i = 0; i < 60 && !(acted && clear); i++)
			{
				p.Run("wait 0.5");
				acted |= robot.animation.IsPlaying("action");
				clear = (Mathf.Abs(robot.position.x) > 2 || robot.position.z < 0) && Mathf.Abs(robot.position.x) < 5 && Mathf.Abs(robot.position.z + 0.5f) < 4.5f;
				walked = Mathf.Max(walked, Vector3.Distance(start, robot.position));
				Assert.InRange(robot.position.x, -6, 6);
				Assert.InRange(robot.position.z, -6, 6);
				Assert.Equal(0.09f, robot.Find("Shadow").position.y, 3);
			}
			Assert.True(acted);
			Assert.True(walked > 0.5f, "walked " + walked);
			// Dragged sideways, away from the machine, it ends under the finger.
			Vector3 to = new Vector3(robot.position.x < 0 ? -4 : 4, 0.5f, robot.position.z);
			Host.FramesAfterCommand = 0;
			try { p.Run(FormattableString.Invariant($"drag Robot0 {to.x} {to.z}")); }
			finally { Host.FramesAfterCommand = 30; }
			Assert.Contains("Touch Robot", p.Log.ToString());
			Assert.True(Vector3.Distance(to, robot.position) < 0.6f, robot.position.ToString());
		}
	}

	[Fact]
	public void RobotsSeekTheCentreFromAWallAndFleeTheMachineAndEachOther()
	{
		using (Play p = new Play().Saved(100, fuel: -1, slot1: -1, robots: Robots(0, 4)).Start())
		{
			p.Run("click StartButton", "wait 2");
			GameObject[] r = RobotsOnFloor();
			// Each faces what it should turn from, the right wall and the machine, and does not wander.
			r[0].transform.position = new Vector3(5.5f, 0.5f, 0);
			r[0].transform.rotation = Quaternion.LookRotation(Vector3.right);
			r[1].transform.position = new Vector3(-2, 0.5f, 0);
			r[1].transform.rotation = Quaternion.LookRotation(Vector3.right);
			r[0].GetComponentInChildren<Wander>().enabled = r[1].GetComponentInChildren<Wander>().enabled = false;
			foreach (GameObject robot in r)
			{
				robot.rigidbody.velocity = Vector3.zero;
				robot.GetComponentInChildren<WaraWaraAI>().currentActionTime = 99;
			}
			r[2].transform.position = new Vector3(1, 0.5f, -4.5f);
			r[3].transform.position = new Vector3(2, 0.5f, -4.5f);
			bool fled = false;
			float fromWall = 9, fromMachine = 0;
			for (int i = 0; i < 30; i++)
			{
				p.Run("wait 0.1");
				fled |= r[2].GetComponentInChildren<WaraWaraAI>().flee.targetObject == r[3].transform
					|| r[3].GetComponentInChildren<WaraWaraAI>().flee.targetObject == r[2].transform;
				fromWall = Mathf.Min(fromWall, r[0].transform.position.magnitude);
				fromMachine = Mathf.Max(fromMachine, r[1].transform.position.magnitude);
			}
			Assert.True(fled);
			Assert.True(fromWall < 4.5f, "to the centre: " + fromWall);
			Assert.True(fromMachine > 4, "from the machine: " + fromMachine);
		}
	}

	[Fact]
	public void TheBeltCarriesARobotAndAFallenRobotIsPutBack()
	{
		using (Play p = new Play().Saved(100, fuel: -1, slot1: -1, robots: Robots(0, 2)).Start())
		{
			p.Run("click StartButton", "wait 2");
			GameObject[] r = RobotsOnFloor();
			// Standing still, so only the belt moves it.
			WaraWaraMovementMotor still = r[0].GetComponent<WaraWaraMovementMotor>();
			still.walkingSpeed = still.turningSpeed = 0;
			r[0].rigidbody.velocity = Vector3.zero;
			r[0].transform.position = new Vector3(-3, 0.5f, 5.2f);
			r[1].transform.position = new Vector3(20, 0.5f, 3);
			p.Run("wait 1");
			Assert.InRange(r[0].transform.position.x, -2.2f, -1.8f);
			// Dropped back in above the centre; it floats down inside the walls.
			Assert.True(r[1].transform.position.y > 6 && new Vector2(r[1].transform.position.x, r[1].transform.position.z).magnitude < 4.5f, r[1].transform.position.ToString());
			p.Run("wait 3");
			Assert.InRange(r[1].transform.position.x, -6, 6);
			Assert.InRange(r[1].transform.position.z, -6, 6);
			Assert.InRange(r[1].transform.position.y, 0.4f, 3.1f);
		}
	}
}
