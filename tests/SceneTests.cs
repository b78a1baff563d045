/*
 * Drives the menu, design catalogue and help scenes through Play sessions, sending scripted
 * commands and checking the text that "show" returns, the log, and live objects found in the
 * scene. Catalogue writes a saved game with chosen known designs before the session starts, so
 * every catalogue test begins at Title and must click through StartButton, MenuButton and
 * DesignButton. Tests that change the static Localization language put English back in a finally
 * block so later tests still read English labels.
 */
using UnityEngine;
using Xunit;

public class SceneTests
{
	// Saved progress with these robots designed; robot 3 shipped 5 times with its shipping badge won.
	static Play Catalogue(bool vintageSeen, params int[] known)
	{
		// The UserData is saved before p.Start() so the session loads these designs, money and
		// shipping counts at startup.
		Play p = new Play().Saved(500);
		UserData user = new UserData { money = 500, checkVintageMachineTutorial = vintageSeen };
		foreach (int k in known) user.updateDesign(k);
		// Marking design 0 as checked is why the catalogue test expects a NewIcon on item 3 but
		// none on item 0.
		user.checkNewDesign(0);
		user.shippedRobotQuantity[3] = 5;
		user.shippingQuantityAchievement[3] = true;
		user.save();
		return p.Start();
	}

	/// <summary>
	/// Gives 0 to n-1, e.g. Range(3) is {0, 1, 2}, so Catalogue(false, Range(30)) makes the first
	/// 30 designs known.
	/// </summary>
	static int[] Range(int n)
	{
		int[] r = new int[n];
		for (int i = 0; i < n; i++) r[i] = i;
		return r;
	}

	[Fact]
	public void MenuLeadsToDesignAndHelpAndBackToMain()
	{
		using (Play p = new Play().Saved(500).Start())
		{
			string menu = p.Run("click StartButton", "click MenuButton", "show");
			Assert.Contains("scene: Menu", menu);
			Assert.Contains("label TitleLabel: Menu", menu);
			Assert.Contains("label DesignButton/Label: Design", menu);
			Assert.Contains("scene: Design", p.Run("click DesignButton", "show"));
			Assert.Contains("scene: Menu", p.Run("back", "show"));
			Assert.Contains("scene: Help", p.Run("click HelpButton", "show"));
			Assert.Contains("scene: Menu", p.Run("click BackButton", "show"));
			Assert.Contains("scene: Main", p.Run("back", "show"));
			Assert.Contains("scene: Main", p.Run("click MenuButton", "click BackButton", "show"));
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void CatalogueShowsKnownRobotsAndOpensTheirDetails()
	{
		using (Play p = Catalogue(false, 0, 3, 7))
		{
			string list = p.Run("click StartButton", "click MenuButton", "click DesignButton", "show");
			Assert.Contains("label NameLabel: Timber", list);
			Assert.Contains("label NameLabel: Unknown", list);
			Assert.Contains("button 1 (off)", list);
			// Pager labels read one more than their names: pager 4 shows 5, and no pager 5 (label
			// 6) appears while the vintage tutorial is unseen.
			Assert.Contains("label 4/Label: 5", list);
			Assert.DoesNotContain("label 5/Label: 6", list);
			Assert.NotNull(Host.FindActive("3/NewIcon"));
			Assert.Null(Host.FindActive("0/NewIcon"));
			Assert.Contains("label NameLabel: Mudmop", p.Run("click Pagers/1", "show"));

			string detail = p.Run("click 0/3", "show");
			Assert.Contains("label DetailName: Timber", detail);
			Assert.Contains("label DetailValue: 60G", detail);
			// The shipped count of 5 comes from shippedRobotQuantity[3] set in Catalogue.
			Assert.Contains("label DetailTotal: Shipped: 5", detail);
			Assert.Contains("label DetailDescription: Smells of pine", detail);
			Assert.Contains("label DetailMaterials: Wood", detail);
			Assert.Null(Host.FindActive("3/NewIcon"));
			Assert.True(Play.App.user.isCheckedDesign(3));
			// The badge sprite ends in _true because Catalogue set shippingQuantityAchievement[3].
			Assert.Equal("icon_BadgeS_true", Host.FindActive("ShippingBadge").GetComponentInChildren<UISprite>().spriteName);

			Transform view = ((DesignSceneController)Object.FindObjectOfType(typeof(DesignSceneController))).detailRobotView;
			p.Run("swipe RobotTouch 100 20");
			Assert.NotEqual(Quaternion.identity, view.rotation);
			p.Run("click ActionButton");
			Assert.Contains("Action", p.Log.ToString());

			string won = p.Run("click ShippingBadge", "show");
			Assert.Contains("label DialogMessage: You shipped 300 Timbers and won this badge!", won);
			p.Run("click DialogTwitter", "click DialogOK");
			Assert.Contains("Post to Twitter", p.Log.ToString());
			string locked = p.Run("click UnifyBadge", "show");
			Assert.Contains("label DialogTitle: Badge", locked);
			Assert.Contains("Fill the factory with 15 Timbers", locked);
			p.Run("click DialogOK", "click TwitterButton", "click FacebookButton");
			Assert.Contains("text=I%20made%20Timber", p.Log.ToString());
			Assert.Contains("Post to Facebook", p.Log.ToString());
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void CompletionShowsItsPopupOnceAndOpensVintagePages()
	{
		// 30 designs: the popup once (the flag is saved), 5 pages until the vintage tutorial is seen.
		using (Play p = Catalogue(false, Range(30)))
		{
			string first = p.Run("click StartButton", "click MenuButton", "click DesignButton", "show");
			Assert.Contains("label CompleteMessage: You have made every robot!", first);
			Assert.DoesNotContain("label 5/Label: 6", first);
			Assert.Contains("button ActionButton (off)", p.Run("click CompleteCloseButton", "click 0/3", "show"));
			// Reopening Design in the same session shows no popup, as the flag set on the first
			// visit is kept.
			Assert.DoesNotContain("CompleteMessage", p.Run("back", "click DesignButton", "show"));
		}
		// With the vintage tutorial seen, the same 30 designs get a seventh pager (label 7).
		using (Play p = Catalogue(true, Range(30)))
			Assert.Contains("label 6/Label: 7", p.Run("click StartButton", "click MenuButton", "click DesignButton", "show"));
		// All 42: 7 pages, the popup again (stage 2) and the completion image.
		using (Play p = Catalogue(false, Range(42)))
		{
			p.Run("click StartButton", "click MenuButton", "click DesignButton");
			Assert.Contains("label NameLabel: Relic", p.Run("click CompleteCloseButton", "click Pagers/6", "show"));
			p.Run("click CompleteImageButton");
			Assert.Contains("showCompleteImage", p.Log.ToString());
			// Clicking the completion image sets the second-stage popup flag
			// checkCompleteMessage_2.
			Assert.True(Play.App.user.checkCompleteMessage_2);
		}
	}

	[Fact]
	public void HelpShowsOneImagePerPageForTheLanguage()
	{
		using (Play p = new Play().Saved(500).Start())
		{
			Assert.Contains("label TitleLabel: Help", p.Run("click StartButton", "click MenuButton", "click HelpButton", "show"));
			MeshRenderer[] helps = ((HelpSceneController)Object.FindObjectOfType(typeof(HelpSceneController))).helps;
			Assert.Equal(5, helps.Length);
			// Names run help01 to help05: index i gives the suffix i + 1 after the literal
			// "help0".
			for (int i = 0; i < helps.Length; i++)
				Assert.Equal("LocalizedMaterials/English/help0" + (i + 1), helps[i].material.name);
			Localization.setLanguage(SystemLanguage.Japanese);
			try
			{
				// The scene is left and reopened so the controller loads its labels and materials
				// again under Japanese.
				Assert.Contains("label TitleLabel: ヘルプ", p.Run("click BackButton", "click HelpButton", "show"));
				Assert.Equal("LocalizedMaterials/Japanese/help03", ((HelpSceneController)Object.FindObjectOfType(typeof(HelpSceneController))).helps[2].material.name);
			}
			finally { Localization.setLanguage(SystemLanguage.English); }
		}
	}
}
