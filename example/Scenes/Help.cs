// Host-built Help scene: title, back button, and help pages (one image each, by language) in a carousel with page dots.
using UnityEngine;

static partial class Scenes
{
	/// <summary>
	/// Page count: it sizes the helps, centerPositions and pagers arrays and the loop, and it
	/// centres the dot row.
	/// </summary>
	const int HelpPages = 5;

	static void Build_Help()
	{
		UIRoot root;
		Transform panel = GuiRoot("UI Root", out root);
		HelpSceneController help = root.gameObject.AddComponent<HelpSceneController>();
		help.fadeOutTexture = FadeTexture();
		help.titleLabel = TitleLabel(panel);
		help.backButton = BackButton(panel, root.gameObject);

		Carousel carousel = CarouselCamera(root.transform, root);
		GameObject pages = PageGrid(root.transform);
		// Integer math centres the row: 30 * 5 / 2 is 75, so the row starts at 15 - 75 = -60, and
		// dots at 0, 30 ... 120 sit from -60 to 60.
		GameObject dots = global::Build.Go("Pagers", panel, new Vector3(15 - 30 * HelpPages / 2, -300, 0));
		help.helps = new MeshRenderer[HelpPages];
		carousel.centerPositions = new Transform[HelpPages];
		carousel.pagers = new GameObject[HelpPages];
		UIDraggableCamera drag = carousel.GetComponent<UIDraggableCamera>();
		for (int i = 0; i < HelpPages; i++)
		{
			GameObject page = global::Build.Box("Help" + (i + 1), pages.transform, Vector3.zero, new Vector3(600, 600, 1));
			// Dragging a page moves the carousel's draggable camera, and presses on the page are
			// forwarded to the carousel object.
			page.AddComponent<UIDragCamera>().draggableCamera = drag;
			UIForwardEvents forward = page.AddComponent<UIForwardEvents>();
			forward.target = carousel.gameObject;
			forward.onPress = true;
			help.helps[i] = global::Build.Go("Image", page.transform).AddComponent<MeshRenderer>();
			carousel.centerPositions[i] = page.transform;
			GameObject dot = Prefabs.Pager(i + "", dots.transform, carousel.gameObject);
			dot.transform.localPosition = new Vector3(30 * i, 0, 0);
			ButtonUtil.setLabel(dot, (i + 1) + "");
			carousel.pagers[i] = dot;
		}
		// Every page was created at zero; the grid lays them out only once all of them exist.
		pages.GetComponent<UIGrid>().Reposition();
	}
}
