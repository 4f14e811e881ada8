// Stand-in for the Unity 4 engine (UnityEngine): the built-in components, assets and GUI calls
// the scripts use. Nothing is rendered and no physics is simulated: the host names the object
// under the pointer and sends collisions.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class Font : Object { }

	// A screen-space texture: its transform's position is in viewport units (0 to 1).
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		public Rect GetScreenRect ()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main
		{
			get {
				foreach (GameObject o in Engine.objects)
					if (o.inScene && o.activeInHierarchy && o.camera)
						return o.camera;
				return null;
			}
		}

		// Pixels from the image centre per unit of sideways offset at depth 1.
		float focal { get { return Screen.height / 2 / (float)System.Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); } }

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3(Screen.width / 2 + p.x * focal / p.z, Screen.height / 2 + p.y * focal / p.z, p.z);
		}

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			Vector3 p = new Vector3((position.x - Screen.width / 2) * position.z / focal, (position.y - Screen.height / 2) * position.z / focal, position.z);
			return transform.position + transform.rotation * p;
		}

		public Ray ScreenPointToRay (Vector3 position)
		{
			return new Ray(transform.position, ScreenToWorldPoint(new Vector3(position.x, position.y, 1)) - transform.position);
		}
	}

	// The inspector shows the velocity that forces add up to.
	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;

		public void AddForce (float x, float y, float z)
		{
			velocity = velocity + new Vector3(x, y, z);
		}
	}

	public class Collider : Component { }

	// Wheels are not simulated: rpm stays 0 unless set.
	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle, rpm;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		// Hits the object the host says lies under the pointer, if it has a collider.
		public static bool Raycast (Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			GameObject o = Engine.picked;
			if (!o || !o.inScene || !o.activeInHierarchy || !o.GetComponent<Collider>())
				return false;
			hit.transform = o.transform;
			return true;
		}

		public static Collider[] OverlapSphere (Vector3 position, float radius)
		{
			List<Collider> found = new List<Collider>();
			foreach (GameObject o in Engine.objects)
				if (o.inScene && o.activeInHierarchy && Vector3.Distance(o.transform.position, position) <= radius)
					found.AddRange(o.GetComponents<Collider>());
			return found.ToArray();
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class RectOffset
	{
		public int left, right, top, bottom;
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public int fontSize;
		public Font font;
		public GUIStyleState normal = new GUIStyleState();
		public RectOffset padding = new RectOffset();
	}

	// GUI rects have their origin at the top left. What is drawn is recorded for the host.
	public static class GUI
	{
		public static bool Button (Rect position, string text)
		{
			Engine.drawn.Add("button " + position + " " + text);
			return Input.GetMouseButtonDown(0) && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}

		public static bool Button (Rect position, Texture image, GUIStyle style)
		{
			return Button(position, image ? image.name : "");
		}

		public static void Label (Rect position, string text)
		{
			Engine.drawn.Add("label " + position + " " + text);
		}

		public static void Label (Rect position, string text, GUIStyle style)
		{
			Label(position, text);
		}
	}
}
