// Stand-in for the Unity engine (UnityEngine), not Unity itself: vectors, colliders and their
// world bounds, raycasts along the view, an orthographic camera, the screen and the pointer.
using System.Linq;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z = 0) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public static Vector3 Scale (Vector3 a, Vector3 b) {
			return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z);
		}
	}

	public struct Quaternion {
		public static Quaternion identity { get { return new Quaternion (); } }
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Bounds {
		public Vector3 center, size;

		public Bounds (Vector3 center, Vector3 size) {
			this.center = center;
			this.size = size;
		}

		public Vector3 min { get { return center - size * 0.5f; } }
		public Vector3 max { get { return center + size * 0.5f; } }

		public bool Intersects (Bounds other) {
			return min.x <= other.max.x && max.x >= other.min.x && min.y <= other.max.y && max.y >= other.min.y
				&& min.z <= other.max.z && max.z >= other.min.z;
		}
	}

	public struct Ray {
		public Vector3 origin;
	}

	public struct RaycastHit {
		public Transform transform;
	}

	public class Collider : Component {
		public bool enabled = true;
		public Vector3 center;
		protected Vector3 extent = new Vector3 (1, 1, 1);

		/// <summary>World-space bounds: position plus center, sized by the object's scale.</summary>
		public Bounds bounds {
			// Rotation is ignored and center is added unscaled here, while Unity treats center and
			// size as local to the transform.
			get { return new Bounds (transform.position + center, Vector3.Scale (extent, transform.lossyScale)); }
		}
	}

	public class BoxCollider : Collider {
		public Vector3 size { get { return extent; } set { extent = value; } }
	}

	public class SphereCollider : Collider {
		public float radius { get { return extent.x / 2; } set { extent = new Vector3 (value * 2, value * 2, value * 2); } }
	}

	public static class Physics {
		/// <summary>The nearest enabled collider of an active object that the ray, cast along z,
		/// passes through.</summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo) {
			// Unity casts along the ray's direction; this Ray has only an origin, and the stub
			// picks, among boxes reaching z at or beyond the origin that contain its x and y, the
			// one with the lowest min z.
			Collider hit = Engine.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).OfType<Collider> ()
				.Where (c => c.enabled && c.bounds.max.z >= ray.origin.z
					&& c.bounds.min.x <= ray.origin.x && ray.origin.x <= c.bounds.max.x
					&& c.bounds.min.y <= ray.origin.y && ray.origin.y <= c.bounds.max.y)
				.OrderBy (c => c.bounds.min.z).FirstOrDefault ();
			hitInfo = new RaycastHit { transform = hit?.transform };
			return hit != null;
		}
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 800 by 480 here; Unity reports the real screen size.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	/// <summary>Only passed to ReadPixels, which reads nothing from it here.</summary>
	public struct Rect {
		public Rect (float x, float y, float width, float height) { }
	}

	/// <summary>An orthographic camera looking along z.</summary>
	public class Camera : Behaviour {
		public float orthographicSize = 5;
		public RenderTexture targetTexture;

		public static Camera main {
			get { return Engine.objects.Where (o => o.tag == "MainCamera" && o.activeInHierarchy).Select (o => o.GetComponent<Camera> ()).FirstOrDefault (); }
		}

		float halfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Vector3 ScreenToWorldPoint (Vector3 position) {
			Vector3 c = transform.position;
			return new Vector3 (c.x + (position.x * 2 / Screen.width - 1) * halfWidth, c.y + (position.y * 2 / Screen.height - 1) * orthographicSize, c.z + position.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 position) {
			Vector3 c = transform.position;
			return new Vector3 (((position.x - c.x) / halfWidth + 1) * Screen.width / 2, ((position.y - c.y) / orthographicSize + 1) * Screen.height / 2, position.z - c.z);
		}

		/// <summary>Draws what the camera sees into targetTexture; nothing is drawn here.</summary>
		public void Render () { }

		public Ray ScreenPointToRay (Vector3 position) {
			return new Ray { origin = ScreenToWorldPoint (new Vector3 (position.x, position.y)) };
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public TouchPhase phase;
	}

	/// <summary>One pointer, as the host sets it: the mouse's left button and the first touch.</summary>
	public static class Input {
		static Vector3 nextPosition;
		static bool nextPressed, pressed, wasPressed;

		public static Vector3 mousePosition { get; private set; }

		internal static void Set (Vector3 position, bool down) {
			nextPosition = position;
			nextPressed = down;
		}

		internal static void NextFrame () {
			wasPressed = pressed;
			pressed = nextPressed;
			mousePosition = nextPosition;
		}

		/// <summary>
		/// The button number is ignored here, while Unity tells mouse buttons apart.
		/// </summary>
		public static bool GetMouseButtonDown (int button) {
			return pressed && !wasPressed;
		}

		public static bool GetMouseButton (int button) {
			return pressed;
		}

		public static int touchCount { get { return pressed || wasPressed ? 1 : 0; } }

		public static Touch GetTouch (int index) {
			return new Touch { phase = !wasPressed ? TouchPhase.Began : pressed ? TouchPhase.Moved : TouchPhase.Ended };
		}
	}
}
