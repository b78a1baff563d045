// The game data that the scenes and prefabs hold, read from the text files in Data/ (robots, recipes, fuels, materials).
using System.Collections.Generic;
using UnityEngine;

public static class GameData
{
	static Transform[] robots;
	static readonly string[] names = { "Clod", "Fiber", "Wood", "Metal", "Plastic", "Jewel" };

	// The robot prefabs by id (made on first use).
	public static Transform[] Robots()
	{
		if (robots != null) return robots;
		List<string[]> records = Build.ReadRecords("Robots.txt");
		robots = new Transform[records.Count];
		foreach (string[] r in records)
		{
			int id = int.Parse(r[0]);
			robots[id] = Prefabs.MakeRobot(id, int.Parse(r[1]), r.Length > 2 ? r[2] : "");
		}
		return robots;
	}

	// The recipes of one book ("normal" or "vintage"), in file order.
	public static Recipe[] Recipes(string book)
	{
		Transform[] prefabs = Robots();
		var list = new List<Recipe>();
		foreach (string[] r in Build.ReadRecords("Recipes.txt"))
		{
			if (r[0] != book) continue;
			Recipe recipe = new Recipe();
			recipe.robot = prefabs[int.Parse(r[1])];
			recipe.probability = float.Parse(r[2], System.Globalization.CultureInfo.InvariantCulture);
			recipe.appearanceGrade = int.Parse(r[3]);
			var materials = new List<Recipe.Materials>();
			foreach (string m in r[4].Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries))
				materials.Add((Recipe.Materials)System.Enum.Parse(typeof(Recipe.Materials), m));
			recipe.materials = materials.ToArray();
			list.Add(recipe);
		}
		return list.ToArray();
	}

	// A RecipeBook on go holding that book's recipes.
	public static RecipeBook AddRecipeBook(GameObject go, string book)
	{
		RecipeBook rb = go.AddComponent<RecipeBook>();
		rb.recipes = Recipes(book);
		return rb;
	}

	// One MachineFuel object per line of Fuels.txt, under parent.
	public static MachineFuel[] Fuels(Transform parent)
	{
		var list = new List<MachineFuel>();
		foreach (string[] r in Build.ReadRecords("Fuels.txt"))
		{
			int i = list.Count;
			MachineFuel f = Build.Go("Fuel" + i, parent).AddComponent<MachineFuel>();
			f.localizedDisplayNameLabel = "fuel_name_" + i;
			f.cost = int.Parse(r[0]);
			f.speed = int.Parse(r[1]);
			f.endurance = int.Parse(r[2]);
			f.iconName = r[3];
			list.Add(f);
		}
		return list.ToArray();
	}

	// One RobotMaterial object per line of Materials.txt, under parent.
	public static RobotMaterial[] Materials(Transform parent)
	{
		var list = new List<RobotMaterial>();
		foreach (string[] r in Build.ReadRecords("Materials.txt"))
		{
			int i = list.Count;
			RobotMaterial m = Build.Go("Material" + i, parent).AddComponent<RobotMaterial>();
			m.displayName = i < names.Length ? names[i] : "";
			m.localizedDisplayNameLabel = "material_name_" + i;
			m.cost = int.Parse(r[0]);
			m.iconName = r[1];
			list.Add(m);
		}
		return list.ToArray();
	}
}
