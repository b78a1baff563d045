// Stand-in for UnityEngine's Animation (the engine can't be had here): keeps which clip plays and since when; nothing moves.
using System.Collections.Generic;

namespace UnityEngine {
	public enum WrapMode { Default, Loop, PingPong, ClampForever }
	public enum PlayMode { StopSameLayer, StopAll }

	public class AnimationClip : Object {
		public float length = 1;
		public WrapMode wrapMode;
	}

	public class AnimationState {
		public string name;
		public AnimationClip clip;
		public float speed = 1;
		public WrapMode wrapMode;
		internal float startTime;
		public float length { get { return clip.length; } }
		// Seconds into the clip.
		public float time { get { return (Time.time - startTime) * speed; } set { startTime = Time.time - (speed == 0 ? 0 : value / speed); } }
	}

	public class Animation : Behaviour {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		AnimationState playing;
		public AnimationClip clip;
		public WrapMode wrapMode;

		internal override void ResetCopy(GameObject go) {
			base.ResetCopy(go);
			var copy = new Dictionary<string, AnimationState>();
			foreach (var s in states) copy[s.Key] = new AnimationState { name = s.Key, clip = s.Value.clip, speed = s.Value.speed, wrapMode = s.Value.wrapMode };
			states = copy;
			playing = playing == null ? null : copy[playing.name];
		}

		public void AddClip(AnimationClip clip, string newName) {
			states[newName] = new AnimationState { name = newName, clip = clip, wrapMode = clip.wrapMode };
		}

		// A clip not added before is made on first use (blank art: one second long).
		public AnimationState this[string name] {
			get {
				AnimationState s;
				if (!states.TryGetValue(name, out s)) AddClip(new AnimationClip { name = name }, name);
				return states[name];
			}
		}

		public bool Play(string name, PlayMode mode = PlayMode.StopSameLayer) {
			playing = this[name];
			playing.time = 0;
			return true;
		}
		public void CrossFade(string name, float fadeLength = 0.3f, PlayMode mode = PlayMode.StopSameLayer) {
			if (playing != null && playing.name == name && IsPlaying(name)) return;
			Play(name, mode);
		}

		// A clip that does not loop stops playing once its length has passed.
		public bool IsPlaying(string name) { return playing != null && playing.name == name && isPlaying; }
		public bool isPlaying {
			get {
				if (playing == null) return false;
				WrapMode w = playing.wrapMode != WrapMode.Default ? playing.wrapMode : wrapMode;
				return w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever || playing.time < playing.length;
			}
		}
	}
}
