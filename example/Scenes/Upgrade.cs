// Host-built Upgrade scene (what the scene file held): title, back button, one UpgradePanel page per machine kind in a
// carousel with page dots, and the grade prices from Data/Upgrades.txt.
using UnityEngine;

static partial class Scenes
{
	static void Build_Upgrade()
	{
		UIRoot root;
		Transform panel = GuiRoot("UI Root", out root);
		GameObject go = root.gameObject;
		UpgradeSceneController upgrade = go.AddComponent<UpgradeSceneController>();
		upgrade.fadeOutTexture = FadeTexture();
		upgrade.titleLabel = TitleLabel(panel);
		upgrade.backButton = BackButton(panel, go);
		upgrade.carousel = CarouselCamera(go.transform, root);
		upgrade.itemsPanel = PageGrid(go.transform);
		upgrade.pagersPanel = global::Build.Go("Pagers", panel, new Vector3(0, -290, 0));
		foreach (string[] r in global::Build.ReadRecords("Upgrades.txt"))
		{
			int[] prices = System.Array.ConvertAll(r[1..], int.Parse);
			if (r[0] == "Normal") upgrade.gradePrices = prices;
			else upgrade.gradePricesVintage = prices;
		}
	}
}
