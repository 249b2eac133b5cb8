// Stand-in for the Unity engine's built-in components: colliders, rigidbody, animator, renderer,
// camera and audio. There is no physics solver, renderer or sound: they hold what the scripts set.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class MeshCollider : Collider { }

	public class Collision
	{
		public Collision(GameObject other)
		{
			gameObject = other;
		}

		public GameObject gameObject { get; }
	}

	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8 }

	public class Rigidbody : Component
	{
		public RigidbodyConstraints constraints;
		public bool isKinematic;
	}

	/// <summary>
	/// There is no geometry, so a ray finds nothing.
	/// </summary>
	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			return false;
		}
	}

	public struct RaycastHit
	{
		public float distance;
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator LayerMask(int value)
		{
			return new LayerMask { value = value };
		}
	}

	public class Animator : Behaviour
	{
		public void Play(string stateName)
		{
			Engine.Show("animator: " + gameObject.name + " plays " + stateName);
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Material
	{
		public Vector2 mainTextureOffset;

		public override string ToString()
		{
			return "offset " + mainTextureOffset;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
	}

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// There is no sound device, so there is nothing to stop.
		/// </summary>
		public void Stop() { }
	}

	public class AudioClip : Object { }
}
