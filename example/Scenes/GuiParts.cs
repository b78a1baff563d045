// Host-built parts shared by the GUI scenes (what their scene files held): the widget root, the carousel, the tutorial window.
using UnityEngine;

static partial class Scenes
{
	// "UI Root" (UIRoot) > "Camera" (orthographic GUI camera) > "Panel" (UIPanel): widgets go under the panel.
	static Transform GuiRoot(string name, out UIRoot root)
	{
		GameObject go = global::Build.Go(name);
		root = go.AddComponent<UIRoot>();
		root.manualHeight = 800;
		GameObject cam = global::Build.Go("Camera", go.transform, new Vector3(0, 0, -1000));
		Camera camera = cam.AddComponent<Camera>();
		camera.orthographic = true;
		camera.orthographicSize = 400;
		camera.depth = 1;
		cam.AddComponent<UIPanel>();
		return cam.transform;
	}

	// A scene controller's fade texture (blank art).
	static Texture2D FadeTexture()
	{
		return new Texture2D { name = "fade", width = 16, height = 16 };
	}

	// A screen's title at the top.
	static UILabel TitleLabel(Transform panel)
	{
		UILabel label = global::Build.Label("TitleLabel", panel, "");
		label.transform.localPosition = new Vector3(0, 350, 0);
		return label;
	}

	// A screen's back button at the bottom left, sending onBackButtonClick to its controller.
	static GameObject BackButton(Transform panel, GameObject controller)
	{
		GameObject button = global::Build.Button("BackButton", panel, controller, "onBackButtonClick", "");
		button.transform.localPosition = new Vector3(-200, -350, 0);
		return button;
	}

	// A camera that drags move between pages: Carousel on a UIDraggableCamera, sized to the widget root.
	static Carousel CarouselCamera(Transform parent, UIRoot root)
	{
		GameObject go = global::Build.Go("Carousel", parent);
		Camera camera = go.AddComponent<Camera>();
		camera.orthographic = true;
		camera.orthographicSize = 400;
		go.AddComponent<UIDraggableCamera>();
		go.AddComponent<UIDragCameraFix>().guiRoot = root;
		Carousel carousel = go.AddComponent<Carousel>();
		carousel.guiRoot = root;
		carousel.centerPositions = new Transform[0];
		carousel.pagers = new GameObject[0];
		return carousel;
	}

	// A page row laid out by UIGrid, one page a cell.
	static GameObject PageGrid(Transform parent)
	{
		GameObject go = global::Build.Go("Pages", parent);
		UIGrid grid = go.AddComponent<UIGrid>();
		grid.cellWidth = 640;
		return go;
	}

	// A panel that pops open by its scale tween (played when it is shown) and that its close button shrinks and hides.
	static TweenScale PopPanel(GameObject panel, Vector3 from)
	{
		TweenScale tween = panel.AddComponent<TweenScale>();
		tween.from = from;
		tween.to = Vector3.one;
		tween.duration = 0.3f;
		tween.eventReceiver = panel;
		tween.callWhenFinished = "onPanelTweenEnd";
		panel.AddComponent<HideWhenClosed>();
		return tween;
	}

	// The tutorial: controller T on "Tutorial" with one TutorialChapter child per chapter
	// (sentences "tutorial_<label>_<chapter>_<i>"), and its window "TutorialGUI": a message box that
	// takes clicks (onMessageBoxClick) with the typewriter text and its next icon.
	static T Tutorial<T>(string label, int[] sentences, bool[] waitTap) where T : TutorialController
	{
		GameObject go = global::Build.Go("Tutorial");
		T tutorial = go.AddComponent<T>();
		UIRoot root;
		Transform panel = GuiRoot("TutorialGUI", out root);
		tutorial.tutorialGUI = root.gameObject;
		tutorial.messageWindow = global::Build.Button("MessageWindow", panel, go, "onMessageBoxClick");
		tutorial.messageWindow.transform.localPosition = new Vector3(0, -300, -200);
		tutorial.messageWindow.GetComponent<BoxCollider>().size = new Vector3(600, 160, 1);
		GameObject text = global::Build.Go("Message", tutorial.messageWindow.transform);
		text.AddComponent<UILabel>();
		tutorial.typeWriter = text.AddComponent<Typewriter>();
		tutorial.typeWriter.nextIcon = global::Build.Sprite("NextIcon", tutorial.messageWindow.transform, "icon_next").gameObject;
		tutorial.chapters = new TutorialChapter[sentences.Length];
		for (int i = 0; i < sentences.Length; i++)
		{
			TutorialChapter chapter = global::Build.Go("Chapter" + i, go.transform).AddComponent<TutorialChapter>();
			chapter.tutorialName = label + " " + i;
			chapter.sceneNameLabel = label;
			chapter.chapterNo = i;
			chapter.sentenceLength = sentences[i];
			chapter.waitTapForRiseTutorial = waitTap[i];
			tutorial.chapters[i] = chapter;
		}
		return tutorial;
	}

	// An indicator (the GUI/Indicator prefab) pointing at a widget, for a chapter to show.
	static GameObject IndicatorAt(GameObject target, Vector3 offset)
	{
		GameObject indicator = (GameObject)Object.Instantiate(Resources.Load("GUI/Indicator", typeof(GameObject)));
		indicator.transform.parent = target.transform;
		indicator.transform.localPosition = offset;
		indicator.transform.localScale = new Vector3(35, 50, 1);
		return indicator;
	}
}

// Host stand-in for a panel's "disable when the close tween ends" setting: once its scale tween has played back, the panel hides.
public class HideWhenClosed : MonoBehaviour
{
	void onPanelTweenEnd(UITweener tween)
	{
		if (tween.direction < 0) gameObject.SetActiveRecursively(false);
	}
}
