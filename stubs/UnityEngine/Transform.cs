// Stands in for Unity's engine: UnityEngine.Transform, position/rotation/scale in a parent-child hierarchy
// (local values stored, world values composed through the parents), Find by path, children enumeration.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 lpos = Vector3.zero;
		Quaternion lrot = Quaternion.identity;
		Vector3 lscale = Vector3.one;

		internal Transform()
		{
		}

		// Setting the parent keeps the world position, rotation and scale, as in Unity.
		public Transform parent
		{
			get { return parentT; }
			set
			{
				if (value == parentT)
					return;
				Vector3 pos = position;
				Quaternion rot = rotation;
				Vector3 scale = lossyScale;
				if (parentT != null)
					parentT.children.Remove(this);
				else
					World.roots.Remove(gameObject);
				parentT = value;
				if (value != null)
					value.children.Add(this);
				else if (!gameObject.prefab)
					World.roots.Add(gameObject);
				position = pos;
				rotation = rot;
				Vector3 ps = value != null ? value.lossyScale : Vector3.one;
				lscale = new Vector3(ps.x != 0f ? scale.x / ps.x : lscale.x, ps.y != 0f ? scale.y / ps.y : lscale.y, ps.z != 0f ? scale.z / ps.z : lscale.z);
				World.RefreshTree(gameObject);
			}
		}

		public Transform root
		{
			get
			{
				Transform t = this;
				while (t.parentT != null)
					t = t.parentT;
				return t;
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		// A name or a path of names ("a/b"); inactive children are found too.
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in t.children)
					if (child.name == part)
					{
						next = child;
						break;
					}
				if (next == null)
					return null;
				t = next;
			}
			return t;
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}

		public Vector3 localPosition
		{
			get { return lpos; }
			set { lpos = value; }
		}

		public Quaternion localRotation
		{
			get { return lrot; }
			set { lrot = value; }
		}

		public Vector3 localScale
		{
			get { return lscale; }
			set { lscale = value; }
		}

		public Vector3 localEulerAngles
		{
			get { return lrot.eulerAngles; }
			set { lrot = Quaternion.Euler(value); }
		}

		public Vector3 position
		{
			get { return parentT == null ? lpos : parentT.ToWorld(lpos); }
			set { lpos = parentT == null ? value : parentT.ToLocal(value); }
		}

		public Quaternion rotation
		{
			get { return parentT == null ? lrot : parentT.rotation * lrot; }
			set { lrot = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		/// <summary>
		/// Private here, though Unity exposes lossyScale publicly. It multiplies the local scales
		/// of this transform and its parents axis by axis and ignores rotation, while Unity derives
		/// lossyScale from the world matrix. Results therefore differ under rotated parents with
		/// non-uniform scale.
		/// </summary>
		Vector3 lossyScale
		{
			get
			{
				Vector3 s = lscale;
				for (Transform t = parentT; t != null; t = t.parentT)
					s = new Vector3(s.x * t.lscale.x, s.y * t.lscale.y, s.z * t.lscale.z);
				return s;
			}
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation(value); }
		}

		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 up { get { return rotation * Vector3.up; } }

		// Columns: where this transform maps its x, y and z axes and its origin in world space.
		public Matrix4x4 localToWorldMatrix
		{
			get { return Columns(ToWorld); }
		}

		// The inverse: columns where world space's axes and origin lie in this transform's space.
		public Matrix4x4 worldToLocalMatrix
		{
			get { return Columns(ToLocal); }
		}

		static Matrix4x4 Columns(System.Func<Vector3, Vector3> map)
		{
			Vector3 o = map(Vector3.zero), x = map(Vector3.right) - o, y = map(Vector3.up) - o, z = map(Vector3.forward) - o;
			Matrix4x4 m = new Matrix4x4();
			m.m00 = x.x; m.m01 = y.x; m.m02 = z.x; m.m03 = o.x;
			m.m10 = x.y; m.m11 = y.y; m.m12 = z.y; m.m13 = o.y;
			m.m20 = x.z; m.m21 = y.z; m.m22 = z.z; m.m23 = o.z;
			m.m33 = 1f;
			return m;
		}

		// A point in this transform's space to world space (scale, rotate, move, then the parents').
		Vector3 ToWorld(Vector3 p)
		{
			for (Transform t = this; t != null; t = t.parentT)
				p = t.lrot * new Vector3(p.x * t.lscale.x, p.y * t.lscale.y, p.z * t.lscale.z) + t.lpos;
			return p;
		}

		Vector3 ToLocal(Vector3 p)
		{
			if (parentT != null)
				p = parentT.ToLocal(p);
			p = Quaternion.Inverse(lrot) * (p - lpos);
			return new Vector3(lscale.x != 0f ? p.x / lscale.x : 0f, lscale.y != 0f ? p.y / lscale.y : 0f, lscale.z != 0f ? p.z / lscale.z : 0f);
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}

		public void Translate(Vector3 translation)
		{
			position = position + TransformDirection(translation);
		}

		public void Rotate(Vector3 eulerAngles)
		{
			localRotation = localRotation * Quaternion.Euler(eulerAngles);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
		{
			Quaternion r = Quaternion.Euler(xAngle, yAngle, zAngle);
			if (relativeTo == Space.Self)
				localRotation = localRotation * r;
			else
				rotation = r * rotation;
		}

		public void Rotate(Vector3 axis, float angle, Space relativeTo)
		{
			Vector3 worldAxis = relativeTo == Space.Self ? TransformDirection(axis) : axis;
			rotation = Quaternion.AngleAxis(angle, worldAxis) * rotation;
		}

		public void LookAt(Transform target)
		{
			LookAt(target.position);
		}

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 dir = worldPosition - position;
			if (dir != Vector3.zero)
				rotation = Quaternion.LookRotation(dir, Vector3.up);
		}
	}
}
