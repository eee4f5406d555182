// Stand-in for the Unity engine: Animator, playing placeholder clips that the host gives it (a
// state name, a length and AnimationEvents). The first clip given is the default state.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class AnimationEvent {
		public string functionName;
		public float time;
		public string stringParameter;
		public int intParameter;
		public float floatParameter;
	}

	public struct AnimatorStateInfo {
		public float length;
		internal string name;

		public bool IsName(string stateName) { return name == stateName; }
	}

	public class Animator : Behaviour {
		class Clip {
			public string name;
			public float length;
			public AnimationEvent[] events;
		}

		[SerializeField] List<Clip> clips = new List<Clip>();
		string state;
		float time;
		int next, plays;

		// Stand-in only: the host gives each state its placeholder clip.
		public void AddClip(string state, float length, params AnimationEvent[] events) {
			clips.RemoveAll(c => c.name == state);
			clips.Add(new Clip { name = state, length = length, events = events.OrderBy(e => e.time).ToArray() });
		}

		string Current { get { return state ?? (clips.Count > 0 ? clips[0].name : null); } }
		float Length { get { Clip c = clips.Find(x => x.name == Current); return c == null ? 1f : c.length; } }

		// Starts the state from its beginning, unless it is the state already playing and its clip
		// hasn't ended (Play is called every frame while walking, as in Unity).
		public void Play(string stateName) {
			if (stateName == Current && time < Length) return;
			state = stateName;
			time = 0f;
			next = 0;
			plays++;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) {
			return new AnimatorStateInfo { length = Length, name = Current };
		}

		// Each frame: the clip plays on (once) and fires the events whose time is reached.
		internal void Advance() {
			Clip clip = clips.Find(x => x.name == Current);
			float length = clip == null ? 1f : clip.length;
			time = Mathf.Min(time + Time.deltaTime, length);
			int playing = plays;
			while (clip != null && next < clip.events.Length && clip.events[next].time <= time + 1e-4f && plays == playing) {
				AnimationEvent e = clip.events[next++];
				Engine.Send(go, e.functionName, e);
			}
		}
	}
}
