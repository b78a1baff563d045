// Stand-in for UnityEngine's asset and renderer classes (the engine can't be had here): blank art and sound that only carry names and values.
namespace UnityEngine {
	public class AudioClip : Object {}
	public class Texture : Object { public int width, height; }
	public class Texture2D : Texture {}
	public class Material : Object {
		public Color color = Color.white;
	}
	public class TextAsset : Object {
		public TextAsset(string text) { this.text = text; }
		public string text { get; private set; }
	}

	public class Renderer : Component {
		public Material material, sharedMaterial;
	}
	public class MeshRenderer : Renderer {}
	public class SkinnedMeshRenderer : Renderer {}
}
