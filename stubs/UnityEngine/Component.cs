// Plain stand-in for the Unity engine: the base of everything attached to a GameObject.
namespace UnityEngine
{
	public class Component : Object
	{
		internal bool awoken, started, queued;

		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public Animation animation => gameObject.animation;
		public Collider collider => gameObject.collider;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public GUITexture guiTexture => gameObject.guiTexture;
		public GUIText guiText => gameObject.guiText;
		public Camera camera => gameObject.camera;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public Component GetComponent(System.Type type) => gameObject.GetComponent(type);
		public T[] GetComponentsInChildren<T>(bool includeInactive) => gameObject.GetComponentsInChildren<T>(includeInactive);

		// Instantiate: copies the engine-side state of a component of the same type.
		internal virtual void CopyFrom(Component source) { }
	}
}
