// Stand-in for the Unity engine: Transform, the hierarchy with local and world position, rotation
// and scale. World values compose as Unity's do for 2D: a parent's position, rotation and its
// lossy scale (the product of the local scales above), negative scales included.
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal Transform p;
		internal readonly List<Transform> children = new List<Transform>();

		internal Transform() { }

		public Transform parent { get { return p; } set { SetParent(value, true); } }
		public Transform root { get { return p is null ? this : p.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public Transform Find(string n) {
			Transform t = this;
			foreach (string part in n.Split('/')) {
				t = t.children.Find(c => c.name == part);
				if (t is null) return null;
			}
			return t;
		}

		public void SetParent(Transform parent) { SetParent(parent, true); }
		public void SetParent(Transform parent, bool worldPositionStays) {
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			if (p is not null) p.children.Remove(this);
			p = parent;
			if (parent is not null) parent.children.Add(this);
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
				localScale = Divide(scale, parent is null ? Vector3.one : parent.lossyScale);
			}
			if (go.Live) Engine.Wake(go);
			else Engine.StopCoroutines(go);
		}

		public Vector3 lossyScale { get { return p is null ? localScale : Vector3.Scale(p.lossyScale, localScale); } }

		public Vector3 position {
			get { return p is null ? localPosition : p.TransformPoint(localPosition); }
			set { localPosition = p is null ? value : p.InverseTransformPoint(value); }
		}

		// Under a parent mirrored by a negative scale a 2D turn reads mirrored too: a local z of 30
		// is a world z of 330.
		public Quaternion rotation {
			get { return p is null ? localRotation : p.rotation * p.Mirror(localRotation); }
			set { localRotation = p is null ? value : p.Mirror(Quaternion.Inverse(p.rotation) * value); }
		}

		Quaternion Mirror(Quaternion turn) {
			return lossyScale.x * lossyScale.y < 0 ? Quaternion.Inverse(turn) : turn;
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 TransformPoint(Vector3 point) { return position + rotation * Vector3.Scale(lossyScale, point); }
		public Vector3 InverseTransformPoint(Vector3 point) { return Divide(Quaternion.Inverse(rotation) * (point - position), lossyScale); }

		public void Rotate(float xAngle, float yAngle, float zAngle) {
			localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		static Vector3 Divide(Vector3 a, Vector3 b) {
			return new Vector3(b.x == 0f ? a.x : a.x / b.x, b.y == 0f ? a.y : a.y / b.y, b.z == 0f ? a.z : a.z / b.z);
		}
	}
}
