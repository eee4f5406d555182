// Stand-in for the Unity engine: UnityEngine.Events, UnityEngine.UI (Text, Image, Button, as plain
// MonoBehaviours without drawing) and UnityEngine.EventSystems.
using System.Collections.Generic;

namespace UnityEngine.Events {
	public delegate void UnityAction();
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	public class UnityEvent {
		internal readonly List<UnityAction> calls = new List<UnityAction>();

		public void AddListener(UnityAction call) { calls.Add(call); }
		public void RemoveListener(UnityAction call) { calls.Remove(call); }
		public void RemoveAllListeners() { calls.Clear(); }
		public void Invoke() {
			foreach (UnityAction call in calls.ToArray()) call();
		}
	}
}

namespace UnityEngine.UI {
	using UnityEngine.Events;

	public class Graphic : MonoBehaviour {
		public Color color = Color.white;
	}

	public class Text : Graphic {
		public string text = "";
	}

	public class Image : Graphic {
		public float fillAmount = 1f;
	}

	public class Button : MonoBehaviour {
		public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
		/// <summary>
		/// A plain field here that nothing reads, whereas Unity's Button ignores clicks while it is
		/// false.
		/// </summary>
		public bool interactable = true;
	}
}

namespace UnityEngine.EventSystems {
	public class EventSystem : MonoBehaviour { }
}
