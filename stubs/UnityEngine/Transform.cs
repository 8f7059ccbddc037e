// Plain stand-in for the Unity engine: position, rotation, scale and hierarchy, all kept in world space.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		Vector3 pos, euler, scale = Vector3.one;
		Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();

		internal Transform() { }

		public Vector3 position
		{
			get { return pos; }
			set { Move(value - pos); pos = value; }
		}

		/// <summary>
		/// Only position is passed down to children; setting a parent's rotation or scale leaves
		/// its children as they were, unlike Unity.
		/// </summary>
		void Move(Vector3 offset)
		{
			pos += offset;
			foreach (var c in children) c.Move(offset);
		}

		public Vector3 eulerAngles
		{
			get { return euler; }
			set { euler = new Vector3(Quaternion.Wrap(value.x), Quaternion.Wrap(value.y), Quaternion.Wrap(value.z)); }
		}

		public Quaternion rotation
		{
			get { return Quaternion.Euler(euler); }
			set { eulerAngles = value.eulerAngles; }
		}

		public Vector3 localScale { get { return scale; } set { scale = value; } }

		public Transform parent
		{
			get { return parentT; }
			set
			{
				if ((object)parentT != null) parentT.children.Remove(this);
				parentT = value;
				if ((object)value != null) value.children.Add(this);
				PlayerLoop.Activated(gameObject);
			}
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public void Translate(Vector3 translation) => position += rotation * translation;

		public void Translate(Vector3 translation, Transform relativeTo) =>
			position += (object)relativeTo == null ? translation : relativeTo.rotation * translation;

		internal Transform Root()
		{
			Transform t = this;
			while ((object)t.parentT != null) t = t.parentT;
			return t;
		}

		internal override void CopyFrom(Component source)
		{
			var t = (Transform)source;
			pos = t.pos;
			euler = t.euler;
			scale = t.scale;
		}
	}
}
