// Stand-in for the Unity engine: the transform hierarchy. Every transform is a RectTransform,
// since the UI code asks for one.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public enum Space { World, Self }

	public class Transform : Component, IEnumerable {
		internal Transform parentRef;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get => parentRef; set => SetParent(value, true); }
		public Transform root { get { Transform t = this; while (t.parentRef != null) t = t.parentRef; return t; } }
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public IEnumerator GetEnumerator() => new List<Transform>(children).GetEnumerator();

		public Vector3 position {
			get => parentRef == null ? localPosition : parentRef.TransformPoint(localPosition);
			set => localPosition = parentRef == null ? value : parentRef.InverseTransformPoint(value);
		}
		public Quaternion rotation {
			get => parentRef == null ? localRotation : parentRef.rotation * localRotation;
			set => localRotation = parentRef == null ? value : Quaternion.Inverse(parentRef.rotation) * value;
		}
		public Vector3 lossyScale => parentRef == null ? localScale : Vector3.Scale(parentRef.lossyScale, localScale);
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }

		internal Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
		internal Vector3 InverseTransformPoint(Vector3 p) {
			Vector3 v = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
			return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
		}

		public void SetParent(Transform p) => SetParent(p, true);
		public void SetParent(Transform p, bool worldPositionStays) {
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			List<Behaviour> before = Host.ActiveBehaviours(gameObject);
			parentRef?.children.Remove(this);
			parentRef = p;
			p?.children.Add(this);
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				localScale = new Vector3(ps.x == 0 ? 0 : scale.x / ps.x, ps.y == 0 ? 0 : scale.y / ps.y, ps.z == 0 ? 0 : scale.z / ps.z);
			}
			Host.ActiveChanged(gameObject, before);
		}
		public Transform Find(string n) {
			Transform t = this;
			foreach (string part in n.Split('/')) {
				Transform next = null;
				foreach (Transform ch in t.children) if (ch.name == part) { next = ch; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z), Space.Self);
		public void Rotate(Vector3 euler) => Rotate(euler, Space.Self);
		public void Rotate(Vector3 euler, Space space) {
			if (space == Space.Self) localRotation = localRotation * Quaternion.Euler(euler);
			else rotation = Quaternion.Euler(euler) * rotation;
		}
	}

	public class RectTransform : Transform {
		public Vector2 sizeDelta = new Vector2(100, 100);
		/// <summary>
		/// In this stub anchoredPosition is just the x and y of localPosition, with no anchors or
		/// pivot, and setting it keeps z; in Unity it is the pivot's offset from the anchor
		/// reference point, so it matches localPosition only when that point sits at the parent's
		/// pivot.
		/// </summary>
		public Vector2 anchoredPosition { get => localPosition; set => localPosition = new Vector3(value.x, value.y, localPosition.z); }
	}
}
