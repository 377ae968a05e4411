// Stand-in for Unity's built-in components that the scripts touch: Camera, Renderer, ParticleSystem, Collider,
// BoxCollider. They keep their settings; nothing is drawn or simulated.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		Matrix4x4? m_Projection;

		// The first enabled camera on an active object tagged "MainCamera", or null.
		public static Camera main
		{
			get
			{
				foreach (var go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					var cam = go.GetComponent<Camera>();
					if (cam != null && cam.enabled) return cam;
				}
				return null;
			}
		}

		public Matrix4x4 projectionMatrix
		{
			get { return m_Projection ?? Matrix4x4.identity; }
			set { m_Projection = value; }
		}

		public void ResetProjectionMatrix() { m_Projection = null; }
	}

	public class Renderer : Component
	{
		public int sortingOrder { get; set; }
	}

	[RequireComponent(typeof(Renderer))]
	public class ParticleSystem : Component { }

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class BoxCollider : Collider { }
}
