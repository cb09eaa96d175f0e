// Stand-in for Unity's Transform and RectTransform: the object tree, sibling order and plain
// position, rotation and scale (a world value is the sum of the local ones). Not Unity's code.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 eulerLocal;

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;

		public Vector3 localEulerAngles
		{
			get { return eulerLocal; }
			set { eulerLocal = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		static float Wrap(float angle)
		{
			angle %= 360f;
			return angle < 0f ? angle + 360f : angle;
		}

		public Vector3 eulerAngles
		{
			get { return parentTransform == null ? eulerLocal : parentTransform.eulerAngles + eulerLocal; }
			set { localEulerAngles = parentTransform == null ? value : value - parentTransform.eulerAngles; }
		}

		public Quaternion localRotation
		{
			get { return Quaternion.Euler(localEulerAngles); }
			set { localEulerAngles = value.eulerAngles; }
		}

		public Quaternion rotation
		{
			get { return Quaternion.Euler(eulerAngles); }
			set { eulerAngles = value.eulerAngles; }
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value); }
		}

		public void SetParent(Transform p) { SetParent(p, true); }

		/// <summary>
		/// worldPositionStays is ignored: localPosition is kept, so the world position shifts with
		/// the new parent, while Unity, when the flag is true, keeps the world position and adjusts
		/// the local one.
		/// </summary>
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (parentTransform != null) parentTransform.children.Remove(this);
			else Engine.roots.Remove(gameObject);
			parentTransform = p;
			if (p != null) p.children.Add(this);
			else Engine.roots.Add(gameObject);
			if (gameObject.activeInHierarchy) Engine.OnActivated(gameObject);
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		/// <summary>Finds a child by name, or a descendant by a path of names; inactive ones too.</summary>
		public Transform Find(string path)
		{
			Transform current = this;
			foreach (string part in path.Split('/'))
			{
				current = current.children.Find(c => c.gameObject.name == part);
				if (current == null) return null;
			}
			return current;
		}

		public void SetSiblingIndex(int index)
		{
			// A root object has no parent list here, so this throws, while Unity reorders root
			// objects too.
			List<Transform> list = parentTransform.children;
			list.Remove(this);
			list.Insert(System.Math.Max(0, System.Math.Min(index, list.Count)), this);
		}

		public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

		public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }
	}

	public class RectTransform : Transform
	{
		public Vector2 offsetMin { get; set; }
		public Vector2 offsetMax { get; set; }
		public Vector2 anchorMin { get; set; }
		public Vector2 anchorMax { get; set; }
		public Vector2 pivot { get; set; }
		public Vector2 sizeDelta { get; set; }

		public Vector2 anchoredPosition
		{
			get { return new Vector2(localPosition.x, localPosition.y); }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
	}
}
