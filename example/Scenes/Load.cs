// Host-built Load scene (what the scene file held): the application object with its strings, recipe books, fuels and materials.
using UnityEngine;

static partial class Scenes
{
	static void Build_Load()
	{
		GameObject go = global::Build.Go("ApplicationController");
		// Localization first: its Awake makes it the instance before the application's init uses it.
		Localization localization = go.AddComponent<Localization>();
		localization.defalutLanguage = SystemLanguage.English;
		localization.debugLanguage = SystemLanguage.Unknown;
		localization.localStringSets = new LocalStringSet[] {
			new LocalStringSet { language = SystemLanguage.English, localStrings = new TextAsset(global::Build.ReadText("Strings_English.txt")) { name = "Strings_English" } },
			new LocalStringSet { language = SystemLanguage.Japanese, localStrings = new TextAsset(global::Build.ReadText("Strings_Japanese.txt")) { name = "Strings_Japanese" } },
		};
		ApplicationController app = go.AddComponent<ApplicationController>();
		app.localization = localization;
		app.recipeBook = GameData.AddRecipeBook(global::Build.Go("RecipeBook", go.transform), "normal");
		app.recipeBookVintage = GameData.AddRecipeBook(global::Build.Go("RecipeBookVintage", go.transform), "vintage");
		app.fuels = GameData.Fuels(global::Build.Go("Fuels", go.transform).transform);
		app.materials = GameData.Materials(global::Build.Go("Materials", go.transform).transform);

		global::Build.Go("LoadSceneController").AddComponent<LoadSceneController>();
	}
}
