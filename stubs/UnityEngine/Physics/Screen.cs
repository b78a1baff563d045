// Stand-in for UnityEngine's Screen (the engine can't be had here): the screen size in pixels, set by the host.
namespace UnityEngine {
	public static class Screen {
		public static int width = 640;
		public static int height = 960;
	}
}
