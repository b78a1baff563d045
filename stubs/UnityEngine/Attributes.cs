// Stand-in for UnityEngine's script attributes (the engine can't be had here): markers only.
namespace UnityEngine {
	public sealed class HideInInspector : System.Attribute {}
	public sealed class RequireComponent : System.Attribute { public RequireComponent(System.Type type) {} }
}
