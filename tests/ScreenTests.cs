using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

// What the screen shows around the game: dialogs and leaving, viewports and banner, the look of a scene.
public class ScreenTests
{
	static int Count(string text, string part)
	{
		return text.Split(new[] { part }, StringSplitOptions.None).Length - 1;
	}

	[Fact]
	public void TheBackKeyAsksBeforeExitingAndCancelStays()
	{
		using (Play p = new Play().Saved(100).Start())
		{
			p.Run("click StartButton", "wait 2");
			string shown = p.Run("back", "back", "show");
			Assert.Contains("label DialogMessage: Quit the game?", shown);
			Assert.Equal(1, Count(shown, "button DialogExit"));
			// The open dialog keeps taps off the machine.
			Assert.DoesNotContain("SettingTitleLabel", p.Run("tap Machine", "show"));
			shown = p.Run("click DialogCancel", "show");
			Assert.Contains("scene: Main", shown);
			Assert.DoesNotContain("Dialog", shown);
			p.Run("back", "click DialogExit");
			Assert.True(Host.Ended);
			Assert.Contains("Application Exit\nApplication Quit\n", p.Log.ToString());
			Assert.True(File.Exists(Path.Combine(p.Dir, "MachineData")));
		}
	}

	[Fact]
	public void BadgeDialogsOpenOneAtATimeAndCloseAfterAButton()
	{
		using (Play p = new Play().Saved(100))
		{
			UserData user = new UserData { money = 100 };
			user.possessionsDesign[0] = true;
			user.shippingQuantityAchievement[0] = true;
			user.save();
			p.Start();
			p.Run("load Design", "click 0/0");
			// A won badge offers sharing; a second badge meanwhile opens nothing.
			string shown = p.Run("click ShippingBadge", "click UnifyBadge", "show");
			Assert.Contains("label DialogMessage: You shipped 1000 Bolties and won this badge!", shown);
			Assert.Equal(1, Count(shown, "label DialogMessage"));
			p.Run("click DialogTwitter");
			Assert.Contains("OpenURL: http://twitter.com/share?", p.Log.ToString());
			Assert.DoesNotContain("Dialog", p.Run("click DialogOK", "show"));
			// A badge not yet won tells what it takes.
			shown = p.Run("click UnifyBadge", "show");
			Assert.Contains("label DialogTitle: Badge", shown);
			Assert.DoesNotContain("DialogTwitter", shown);
			Assert.DoesNotContain("Dialog", p.Run("click DialogOK", "show"));
		}
	}

	static Rect CameraRect(string name)
	{
		return Host.FindActive(name).GetComponent<Camera>().rect;
	}

	[Fact]
	public void TheAdStripTakesTheTopOfTheScreenExceptOnAndroid()
	{
		RuntimePlatform platform = Application.platform;
		CultureInfo culture = CultureInfo.CurrentUICulture;
		try
		{
			foreach (RuntimePlatform pl in new[] { RuntimePlatform.IPhonePlayer, RuntimePlatform.LinuxPlayer, RuntimePlatform.Android })
			{
				Application.platform = pl;
				// The banner is for Japanese players only, and its last date is past.
				CultureInfo.CurrentUICulture = new CultureInfo(pl == RuntimePlatform.Android ? "en-US" : "ja-JP");
				using (Play p = new Play().Saved(100).Start())
				{
					Assert.DoesNotContain("Banner", p.Run("click StartButton", "show"));
					Rect game = CameraRect("Main Camera"), ad = CameraRect("AdCamera");
					// A 320x50 banner at full width of a 640x960 screen is 100 pixels high.
					float strip = pl == RuntimePlatform.Android ? 0 : 100 / 960f;
					Assert.Equal(1 - strip, game.height, 3);
					Assert.Equal(0, game.y, 3);
					Assert.Equal(pl == RuntimePlatform.Android ? 1 : strip, ad.height, 3);
					Assert.Equal(1 - ad.height, ad.y, 3);
					Assert.Equal(pl == RuntimePlatform.IPhonePlayer, p.Log.ToString().Contains("iPhone AdView Size"));
				}
			}
		}
		finally
		{
			Application.platform = platform;
			CultureInfo.CurrentUICulture = culture;
		}
	}

	[Fact]
	public void TheFactoryMovesAndTheCameraFollowsTheGate()
	{
		int[] robots = new int[ApplicationController.ROBOT_VARIETY];
		robots[0] = 3;
		using (Play p = new Play().Saved(100, robots: robots).Start())
		{
			p.Run("click StartButton", "wait 2");
			string[] moving = { "Belt", "BeltRoller", "GearLeft", "GearRight", "SidePlate", "UpPlate" };
			Func<string, string> pose = n =>
			{
				Transform t = Host.FindActive(n).transform;
				return FormattableString.Invariant($"{t.position.x:F4} {t.position.y:F4} {t.rotation.x:F4} {t.rotation.y:F4} {t.rotation.z:F4}");
			};
			// A second belt runs on its own, from its own place.
			GameObject belt = new GameObject("SecondBelt");
			belt.transform.position = new Vector3(0, 0, -3);
			belt.AddComponent<BgAnm_Belt_move>();
			string[] before = Array.ConvertAll(moving, n => pose(n));
			p.Run("wait 0.2");
			for (int i = 0; i < moving.Length; i++) Assert.NotEqual(before[i], pose(moving[i]));
			Assert.Equal(5.2f, Host.FindActive("Belt").transform.position.z, 3);
			Assert.InRange(belt.transform.position.x, 0.15f, 0.25f);
			Transform camera = Host.FindActive("Main Camera").transform, shippingView = Host.FindActive("ShippingCamera").transform;
			Vector3 home = camera.position;
			p.Run("click ShippingButton", "wait 2");
			// The gate swings open 57 degrees and the camera moves to the shipping view.
			Assert.Equal(303, Host.FindActive("Gard").transform.eulerAngles.y, 0);
			Assert.True(Vector3.Distance(camera.position, shippingView.position) < 0.5f);
			p.Run("click ShippingButton", "wait 3");
			Assert.True(Vector3.Angle(Vector3.forward, Host.FindActive("Gard").transform.rotation * Vector3.forward) < 1);
			Assert.True(Vector3.Distance(camera.position, home) < 0.5f);
			// Leaving fades out for about 0.67 seconds before the next scene loads.
			Host.FramesAfterCommand = 0;
			try
			{
				Assert.Contains("scene: Main", p.Run("click MenuButton", "wait 0.5", "show"));
				Assert.Contains("scene: Menu", p.Run("wait 0.3", "show"));
			}
			finally { Host.FramesAfterCommand = 30; }
		}
	}

	[Fact]
	public void TheTutorialTypesItsTextAndItsIndicatorBobs()
	{
		using (Play p = new Play().Start())
		{
			Host.FramesAfterCommand = 0;
			try
			{
				p.Run("click StartButton", "wait 0.3");
				UILabel message = Host.FindActive("Message").GetComponent<UILabel>();
				int typed = message.text.Length;
				p.Run("wait 0.2");
				// 30 characters a second; a tap on the window completes the sentence.
				Assert.InRange(message.text.Length - typed, 5, 7);
				string sentence = message.GetComponent<Typewriter>().text;
				Assert.True(sentence.Length > typed + 7);
				Assert.Equal(sentence, p.Run("click MessageWindow") + message.text);
				// The chapter that asks for the machine points at it, bobbing.
				for (int i = 0; i < 8 && Host.FindActive("Machine/Indicator") == null; i++) p.Run("click MessageWindow", "wait 0.1");
				Transform indicator = Host.FindActive("Machine/Indicator").transform;
				Vector3 at = indicator.localPosition;
				p.Run("wait 0.1");
				Assert.NotEqual(at, indicator.localPosition);
			}
			finally { Host.FramesAfterCommand = 30; }
		}
	}
}
