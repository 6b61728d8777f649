// Stand-in for the Unity engine: components kept as data that the scripts read and write, no renderer,
// no physics engine and no audio.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StbImageWriteSharp;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		internal byte[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width; this.height = height;
			pixels = new byte[width * height * 4];
		}

		public byte[] EncodeToPNG()
		{
			using (MemoryStream stream = new MemoryStream())
			{
				new ImageWriter().WritePng(pixels, width, height, ColorComponents.RedGreenBlueAlpha, stream);
				return stream.ToArray();
			}
		}
	}

	public class Sprite : Object { }

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;

		/// <summary>As Unity: the transform's x,y as fractions of the screen, plus the pixel inset.</summary>
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class SkinnedMeshRenderer : Renderer { }

	public class Animator : Behaviour
	{
		/// <summary>The integers set so far and the last state played, for a reader to see.</summary>
		public Dictionary<string, int> integers = new Dictionary<string, int>();
		public int playedState = -1;
		public int playCount;

		public void SetInteger(string name, int value) { integers[name] = value; }
		public void Play(int stateNameHash) { playedState = stateNameHash; playCount++; }
	}

	public class AudioClip : Object
	{
		/// <summary>Length of the clip in seconds.</summary>
		public float length = 1;
	}

	public class AudioSource : Behaviour
	{
		/// <summary>The scene's clip; the source plays as long as it lasts.</summary>
		public AudioClip clip = new AudioClip();
		public int playCount;
		float endsAt = -1;

		public bool isPlaying { get { return Time.time < endsAt; } }
		public void Play() { endsAt = Time.time + clip.length; playCount++; }

		/// <summary>Plays the clip on a new object at the point, which is removed when the clip ends.</summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			GameObject one = new GameObject("One shot audio");
			one.transform.position = position;
			one.AddComponent<AudioSource>().clip = clip;
			one.GetComponent<AudioSource>().Play();
			Destroy(one, clip.length);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Collider : Component { }

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public void AddForce(Vector3 force, ForceMode mode) { velocity = velocity + force; }
	}

	public static class Physics
	{
		public static void IgnoreCollision(Collider collider1, Collider collider2) { }
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics2D
	{
		/// <summary>A point test against the active boxes (the scripts cast with a zero direction).</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			foreach (GameObject go in Engine.SceneObjects().Where(g => g.activeInHierarchy))
			{
				BoxCollider2D box = go.GetComponent<BoxCollider2D>();
				if (box == null || !box.enabled) continue;
				Vector3 c = go.transform.position;
				if (Math.Abs(origin.x - c.x) <= box.size.x / 2 && Math.Abs(origin.y - c.y) <= box.size.y / 2)
					return new RaycastHit2D { collider = box };
			}
			return new RaycastHit2D();
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		/// <summary>Orthographic: the screen's height spans twice orthographicSize around the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float unitsPerPixel = orthographicSize * 2 / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (position.x - Screen.width / 2f) * unitsPerPixel, c.y + (position.y - Screen.height / 2f) * unitsPerPixel, position.z);
		}
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		Vector3 destination;
		bool hasDestination;

		public float remainingDistance { get { return hasDestination ? (destination - transform.position).magnitude : 0; } }

		public bool SetDestination(Vector3 target) { destination = target; hasDestination = true; return true; }

		/// <summary>Moves straight toward the destination at its speed.</summary>
		void Update()
		{
			float left = remainingDistance, move = speed * Time.deltaTime;
			if (left <= 0) return;
			transform.position = move >= left ? destination : transform.position + (destination - transform.position) * (move / left);
		}
	}
}
