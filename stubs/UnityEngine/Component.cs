// Stands in for Unity's engine: UnityEngine.Component, a part attached to a GameObject (lookups forward to it,
// plus the legacy shortcuts audio/camera/renderer that Unity 4 scripts use).
namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }

		public Transform transform { get { return owner.transform; } }

		public override string name
		{
			get { return owner.name; }
			set { owner.name = value; }
		}

		public string tag
		{
			get { return owner.tag; }
			set { owner.tag = value; }
		}

		public bool CompareTag(string tag)
		{
			return owner.CompareTag(tag);
		}

		public T GetComponent<T>()
		{
			return owner.GetComponent<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return owner.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return owner.GetComponentsInChildren<T>();
		}

		public AudioSource audio { get { return owner.GetComponent<AudioSource>(); } }

		public Camera camera { get { return owner.GetComponent<Camera>(); } }

		public Renderer renderer { get { return owner.GetComponent<Renderer>(); } }
	}
}
