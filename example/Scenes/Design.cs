// Host-built Design scene (what the scene file held): the robot catalogue pages in a carousel, page dots, the detail
// view with badges and sharing, the completion popup.
using UnityEngine;

static partial class Scenes
{
	/// <summary>
	/// Only the GUI is built; the controller that DesignGui returns is not kept.
	/// </summary>
	static void Build_Design()
	{
		DesignGui();
	}

	/// <summary>
	/// Sets the local position of c's transform, z included (0 unless given), and returns that
	/// transform; the calls below pass labels or button transforms.
	/// </summary>
	static Transform At(Component c, float x, float y, float z = 0)
	{
		c.transform.localPosition = new Vector3(x, y, z);
		return c.transform;
	}

	/// <summary>
	/// Builds the whole Design screen under one UI root, puts DesignSceneController on the root
	/// object, and fills the controller's fields with the pieces it creates. The same root object
	/// go is passed as the target to every button and to the touch forwarder. Each button also gets
	/// a method name such as onClickShippingBadge or postToTwitter, so those names refer to
	/// handlers on that object.
	/// </summary>
	static DesignSceneController DesignGui()
	{
		UIRoot root;
		Transform panel = GuiRoot("UI Root", out root);
		GameObject go = root.gameObject;
		DesignSceneController design = go.AddComponent<DesignSceneController>();
		design.fadeOutTexture = FadeTexture();
		design.silhouetteMaterial = new Material { name = "silhouette", color = Color.black };
		design.popupSE = new AudioClip();

		design.titleLabel = TitleLabel(panel);
		design.backButton = BackButton(panel, go);

		// Pages: a grid of DesignPanel copies that the carousel camera moves along; the dots under them.
		design.carousel = CarouselCamera(go.transform, root);
		design.itemsPanel = PageGrid(go.transform);
		design.pagersPanel = global::Build.Go("Pagers", panel, new Vector3(0, -290, 0));
		// Starts empty: no page items or dots are made here, unlike the Help scene, which builds
		// its pages and dots in a loop.
		design.indexItems = new GameObject[0];

		// Detail view: opened by an item, shrunk away by its close button.
		GameObject detail = global::Build.Go("DetailPanel", panel);
		design.detailPanel = detail;
		// The pop behaviour that PopPanel returns is switched off for the detail panel; the
		// completion panel below keeps its pop behaviour on.
		PopPanel(detail, new Vector3(1, 0, 1)).enabled = false;
		global::Build.SlicedSprite("Background", detail.transform, "panel");
		// Dragging the robot area turns the robot (the controller's OnDrag).
		GameObject touch = global::Build.Box("RobotTouch", detail.transform, new Vector3(0, 100, 5), new Vector3(500, 300, 1));
		UIForwardEvents forward = touch.AddComponent<UIForwardEvents>();
		forward.target = go;
		forward.onDrag = true;
		// The robot stage sits 100 units towards -z from the detail panel. RobotView under it is
		// scaled by 100 on every axis, and Look sits a further 100 towards -z.
		Transform stage = global::Build.Go("RobotStage", detail.transform, new Vector3(0, 100, -100)).transform;
		design.detailRobotView = global::Build.Go("RobotView", stage).transform;
		design.detailRobotView.localScale = new Vector3(100, 100, 100);
		design.look = global::Build.Go("Look", stage, new Vector3(0, 0, -100)).transform;
		// Every detail label starts with empty text; here only its place on the panel is set.
		design.nameLabel = global::Build.Label("DetailName", detail.transform, "");
		At(design.nameLabel, 0, 280);
		design.valueLabel = global::Build.Label("DetailValue", detail.transform, "");
		At(design.valueLabel, 150, 250);
		design.totalLabel = global::Build.Label("DetailTotal", detail.transform, "");
		At(design.totalLabel, 0, -80);
		design.descriptionLabel = global::Build.Label("DetailDescription", detail.transform, "");
		At(design.descriptionLabel, 0, -120);
		design.materialLabel = global::Build.Label("DetailMaterialTitle", detail.transform, "");
		At(design.materialLabel, -150, -180);
		design.materialsLabel = global::Build.Label("DetailMaterials", detail.transform, "");
		At(design.materialsLabel, 50, -180);
		design.shippingBadge = global::Build.Button("ShippingBadge", detail.transform, go, "onClickShippingBadge");
		At(design.shippingBadge.transform, -200, 200);
		design.unifyBadge = global::Build.Button("UnifyBadge", detail.transform, go, "onClickUnifyBadge");
		At(design.unifyBadge.transform, -200, 120);
		// Unlike the Twitter and Facebook buttons, the action button gets an empty caption.
		design.actionButton = global::Build.Button("ActionButton", detail.transform, go, "onActionButtonPress", "");
		At(design.actionButton.transform, 180, -240);
		global::Build.Button("TwitterButton", detail.transform, go, "postToTwitter", "Twitter").transform.localPosition = new Vector3(-180, -240, 0);
		global::Build.Button("FacebookButton", detail.transform, go, "postToFacebook", "Facebook").transform.localPosition = new Vector3(0, -240, 0);
		// The two middle arguments are null, and the detail panel itself is passed last as the
		// object this close button acts on.
		design.detailPanelCloseButton = global::Build.CloseButton("DetailCloseButton", detail.transform, null, null, detail);
		At(design.detailPanelCloseButton.transform, 0, -320);

		// Completion popup: grows open when the controller shows it.
		GameObject complete = global::Build.Go("CompletePanel", panel);
		design.completePanel = complete;
		PopPanel(complete, Vector3.zero);
		global::Build.SlicedSprite("Background", complete.transform, "panel");
		design.completeMessageLabel = global::Build.Label("CompleteMessage", complete.transform, "");
		design.completePanelCloseButton = global::Build.CloseButton("CompleteCloseButton", complete.transform, null, null, complete);
		At(design.completePanelCloseButton.transform, 0, -150);
		// This button is a child of the main panel, not of the completion popup, and sits at (200,
		// -350).
		design.completeImageButton = global::Build.Button("CompleteImageButton", panel, go, "onCompleteImageButtonClick", "Complete");
		At(design.completeImageButton.transform, 200, -350);
		return design;
	}
}
