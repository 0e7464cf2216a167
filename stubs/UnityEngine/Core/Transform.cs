// Stand-in for UnityEngine.Transform, RectTransform and RectTransformUtility: a parent/children hierarchy with stored
// values. World values are plain sums (positions, angles) and products (scales) of the local ones up the chain.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space { World = 0, Self = 1 }

	public class Transform : Component, IEnumerable
	{
		internal Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();
		private Vector3 m_LocalPosition;
		private Vector3 m_LocalEuler;
		private Vector3 m_LocalScale = Vector3.one;

		internal Transform() { }

		public Transform parent
		{
			get { return m_Parent; }
			set { SetParent(value, true); }
		}

		public Transform root
		{
			get { Transform t = this; while (t.m_Parent != null) t = t.m_Parent; return t; }
		}

		public int childCount { get { return m_Children.Count; } }

		public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }

		public Vector3 position
		{
			// Adds the local position to the parent's world position, ignoring the parent's
			// rotation and scale; Unity transforms the local position by both.
			get { return m_Parent == null ? m_LocalPosition : m_Parent.position + m_LocalPosition; }
			set { m_LocalPosition = m_Parent == null ? value : value - m_Parent.position; }
		}

		public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }

		public Vector3 lossyScale
		{
			get { return m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); }
		}

		public Vector3 localEulerAngles { get { return m_LocalEuler; } set { m_LocalEuler = value; } }

		public Vector3 eulerAngles
		{
			get { return m_Parent == null ? m_LocalEuler : m_Parent.eulerAngles + m_LocalEuler; }
			set { m_LocalEuler = m_Parent == null ? value : value - m_Parent.eulerAngles; }
		}

		public Quaternion localRotation
		{
			get { return Quaternion.Euler(m_LocalEuler); }
			set { m_LocalEuler = value.eulerAngles; }
		}

		public Quaternion rotation
		{
			get { return Quaternion.Euler(eulerAngles); }
			set { eulerAngles = value.eulerAngles; }
		}

		/// <summary>
		/// Fixed world axes whatever the rotation; in Unity these turn with the transform's
		/// rotation.
		/// </summary>
		public Vector3 forward { get { return Vector3.forward; } }
		public Vector3 up { get { return Vector3.up; } }
		public Vector3 right { get { return Vector3.right; } }

		public void SetParent(Transform parent) { SetParent(parent, true); }

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			if (parent == m_Parent) return;
			for (Transform t = parent; t != null; t = t.m_Parent)
				if (t == this) return;
			Vector3 pos = position, euler = eulerAngles, scale = lossyScale;
			if (m_Parent != null) m_Parent.m_Children.Remove(this);
			m_Parent = parent;
			if (parent != null) parent.m_Children.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				eulerAngles = euler;
				Vector3 ps = parent == null ? Vector3.one : parent.lossyScale;
				m_LocalScale = new Vector3(ps.x != 0f ? scale.x / ps.x : scale.x, ps.y != 0f ? scale.y / ps.y : scale.y, ps.z != 0f ? scale.z / ps.z : scale.z);
			}
			if (m_GameObject != null) EngineLoop.RefreshHierarchy(m_GameObject);
		}

		public void SetPositionAndRotation(Vector3 position, Quaternion rotation)
		{
			this.position = position;
			this.rotation = rotation;
		}

		public Transform GetChild(int index)
		{
			if (index < 0 || index >= m_Children.Count) throw new UnityException("Transform child out of bounds");
			return m_Children[index];
		}

		// A name, or a path of names separated by '/'; inactive children are found too.
		public Transform Find(string n)
		{
			if (n == null) return null;
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				if (part.Length == 0) continue;
				Transform found = null;
				foreach (Transform c in t.m_Children)
					if (c.name == part) { found = c; break; }
				if (found == null) return null;
				t = found;
			}
			return t;
		}

		public Transform FindChild(string n) { return Find(n); }

		public int GetSiblingIndex() { return m_Parent == null ? EngineLoop.RootIndex(this) : m_Parent.m_Children.IndexOf(this); }

		public void SetSiblingIndex(int index)
		{
			// A root object keeps its place here; in Unity setting the sibling index also reorders
			// root objects in the scene.
			if (m_Parent == null) return;
			List<Transform> list = m_Parent.m_Children;
			list.Remove(this);
			if (index < 0) index = 0;
			if (index > list.Count) index = list.Count;
			list.Insert(index, this);
		}

		public void SetAsFirstSibling() { SetSiblingIndex(0); }

		public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

		public bool IsChildOf(Transform parent)
		{
			for (Transform t = this; t != null; t = t.m_Parent)
				if (t == parent) return true;
			return false;
		}

		public void DetachChildren()
		{
			foreach (Transform c in m_Children.ToArray()) c.SetParent(null, true);
		}

		public void Translate(Vector3 translation) { m_LocalPosition += translation; }

		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }

		public void Rotate(Vector3 eulers) { m_LocalEuler += eulers; }

		public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }

		/// <summary>
		/// Scales and offsets only, unlike Unity, which also rotates the point by the transform's
		/// rotation.
		/// </summary>
		public Vector3 TransformPoint(Vector3 position) { return this.position + Vector3.Scale(lossyScale, position); }

		public Vector3 InverseTransformPoint(Vector3 position)
		{
			Vector3 s = lossyScale, d = position - this.position;
			return new Vector3(s.x != 0f ? d.x / s.x : d.x, s.y != 0f ? d.y / s.y : d.y, s.z != 0f ? d.z / s.z : d.z);
		}

		public IEnumerator GetEnumerator() { return m_Children.ToArray().GetEnumerator(); }
	}

	// Every GameObject here carries a RectTransform (so GetComponent<RectTransform>() works on any of them).
	// anchoredPosition is the local position's x and y (anchors at the parent's centre).
	public class RectTransform : Transform
	{
		internal RectTransform() { }

		public Vector2 anchoredPosition
		{
			get { Vector3 p = localPosition; return new Vector2(p.x, p.y); }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}

		public Vector3 anchoredPosition3D
		{
			get { return localPosition; }
			set { localPosition = value; }
		}

		public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
		public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 offsetMin { get; set; }
		public Vector2 offsetMax { get; set; }

		public Rect rect
		{
			get
			{
				// The size comes from sizeDelta alone; in Unity, when the anchors are apart, the
				// parent's size between them adds to it.
				Vector2 s = sizeDelta, p = pivot;
				return new Rect(-s.x * p.x, -s.y * p.y, s.x, s.y);
			}
		}

		public void SetSizeWithCurrentAnchors(RectTransform.Axis axis, float size)
		{
			Vector2 s = sizeDelta;
			if (axis == Axis.Horizontal) s.x = size; else s.y = size;
			sizeDelta = s;
		}

		// Corners in world space: bottom-left, top-left, top-right, bottom-right.
		public void GetWorldCorners(Vector3[] fourCornersArray)
		{
			if (fourCornersArray == null || fourCornersArray.Length < 4) return;
			Rect r = rect;
			Vector3 s = lossyScale, p = position;
			fourCornersArray[0] = p + new Vector3(r.xMin * s.x, r.yMin * s.y, 0f);
			fourCornersArray[1] = p + new Vector3(r.xMin * s.x, r.yMax * s.y, 0f);
			fourCornersArray[2] = p + new Vector3(r.xMax * s.x, r.yMax * s.y, 0f);
			fourCornersArray[3] = p + new Vector3(r.xMax * s.x, r.yMin * s.y, 0f);
		}

		public enum Axis { Horizontal = 0, Vertical = 1 }
	}

	public static class RectTransformUtility
	{
		// No camera projection: the screen point is taken as a world point and made local to the rectangle.
		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			localPoint = rect == null ? screenPoint : (Vector2)rect.InverseTransformPoint(screenPoint);
			return true;
		}

		public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint)
		{
			return rect != null && rect.rect.Contains((Vector2)rect.InverseTransformPoint(screenPoint));
		}
	}

	public class UnityException : Exception
	{
		public UnityException() { }
		public UnityException(string message) : base(message) { }
	}
}
