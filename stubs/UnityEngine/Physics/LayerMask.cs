// Stand-in for UnityEngine's LayerMask (the engine can't be had here): layer names by number and a mask value.
namespace UnityEngine {
	public struct LayerMask {
		/// <summary>The project's layers: the built-in ones and the game's own from 8 on.</summary>
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, "Raycast Target" };

		/// <summary>The layer number of a name, or -1 if there is none.</summary>
		public static int NameToLayer(string name) { return System.Array.IndexOf(names, name); }
	}
}
