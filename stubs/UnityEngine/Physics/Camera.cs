// Stand-in for UnityEngine's Camera (the engine can't be had here): a view with a screen viewport that turns
// screen points into world rays and back (nothing is drawn).
namespace UnityEngine {
	public class Camera : Behaviour {
		public bool orthographic;
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float depth;
		/// <summary>The viewport as fractions of the screen (0..1, origin bottom left).</summary>
		public Rect rect = new Rect(0, 0, 1, 1);

		/// <summary>The viewport in screen pixels.</summary>
		public Rect pixelRect {
			get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); }
		}

		public float aspect { get { Rect p = pixelRect; return p.height > 0 ? p.width / p.height : 1f; } }

		/// <summary>The first enabled camera on an active object tagged MainCamera, else the first enabled camera.</summary>
		public static Camera main {
			get {
				Camera first = null;
				foreach (GameObject go in GameObject.all) {
					if (go == null || !go.active) continue;
					Camera c = (Camera)go.GetComponent(typeof(Camera));
					if (c == null || !c.enabled) continue;
					if (go.tag == "MainCamera") return c;
					if (first == null) first = c;
				}
				return first;
			}
		}

		/// <summary>The ray from the near plane through a screen pixel (x, y from the bottom left).</summary>
		public Ray ScreenPointToRay(Vector3 position) {
			Rect p = pixelRect;
			float nx = (position.x - p.x) / p.width * 2f - 1f, ny = (position.y - p.y) / p.height * 2f - 1f;
			Transform t = transform;
			Quaternion r = t.rotation;
			if (orthographic) {
				Vector3 local = new Vector3(nx * orthographicSize * aspect, ny * orthographicSize, nearClipPlane);
				return new Ray(t.position + r * local, r * Vector3.forward);
			}
			float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			Vector3 dir = new Vector3(nx * tan * aspect, ny * tan, 1f);
			return new Ray(t.position + r * (dir * nearClipPlane), r * dir);
		}

		/// <summary>The screen pixel a world point shows at; z is its depth in front of the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position) {
			Transform t = transform;
			Vector3 local = Quaternion.Inverse(t.rotation) * (position - t.position);
			float nx, ny;
			if (orthographic) {
				nx = local.x / (orthographicSize * aspect);
				ny = local.y / orthographicSize;
			} else {
				float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
				nx = local.x / (local.z * tan * aspect);
				ny = local.y / (local.z * tan);
			}
			Rect p = pixelRect;
			return new Vector3(p.x + (nx + 1f) * 0.5f * p.width, p.y + (ny + 1f) * 0.5f * p.height, local.z);
		}
	}
}
