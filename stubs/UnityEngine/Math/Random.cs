// Stand-in for UnityEngine's Random (the engine can't be had here): one generator, reseeded by setting seed.
namespace UnityEngine {
	public static class Random {
		static int _seed = System.Environment.TickCount;
		static System.Random rng = new System.Random(_seed);

		public static int seed {
			get { return _seed; }
			set { _seed = value; rng = new System.Random(value); }
		}

		/// <summary>A float in 0..1 inclusive.</summary>
		public static float value { get { return (float)(rng.Next(0x1000001) / (double)0x1000000); } }

		/// <summary>A float in min..max inclusive.</summary>
		public static float Range(float min, float max) { return min + (max - min) * value; }

		/// <summary>A uniformly random rotation.</summary>
		public static Quaternion rotation {
			get {
				float u1 = value, u2 = value * 2 * Mathf.PI, u3 = value * 2 * Mathf.PI;
				float a = Mathf.Sqrt(1 - u1), b = Mathf.Sqrt(u1);
				return new Quaternion(a * Mathf.Sin(u2), a * Mathf.Cos(u2), b * Mathf.Sin(u3), b * Mathf.Cos(u3));
			}
		}
	}
}
