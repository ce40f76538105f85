// Stand-in for the Unity engine's built-in components and assets: Camera, Renderer, Material,
// Texture, AudioSource, AudioClip, Animation, Collider (an axis-aligned box), CharacterController
// and ControllerColliderHit. Nothing is drawn or heard: a played sound prints its clip's name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;
		public float farClipPlane = 1000;

		/// <summary>
		/// The active camera tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.Live())
				{
					if (go.active && go.tag == "MainCamera" && go.camera != null) return go.camera;
				}
				return null;
			}
		}

		/// <summary>
		/// A plain projection onto the screen: the camera's position at the centre and
		/// orthographicSize world units from the centre to the top edge.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			float unit = Screen.height / (2 * orthographicSize);
			return new Vector3(Screen.width / 2f + d.x * unit, Screen.height / 2f + d.y * unit, d.z);
		}
	}

	public class Texture : Object
	{
	}

	public class Material
	{
		public Texture mainTexture;

		public void SetTexture(string propertyName, Texture texture)
		{
			if (propertyName == "_MainTex") mainTexture = texture;
		}

		public override string ToString() { return mainTexture == null ? "no texture" : mainTexture.name; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public bool isVisible;
		Material instance;

		public Material material
		{
			get { return instance ?? (instance = new Material()); }
			set { instance = value; }
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public bool mute;

		public void PlayOneShot(AudioClip clip)
		{
			if (!mute) Console.WriteLine("sound " + clip.name);
		}
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public enum WrapMode
	{
		Default,
		Once,
		Loop,
		ClampForever,
	}

	public enum PlayMode
	{
		StopSameLayer,
		StopAll,
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float speed = 1;
		public WrapMode wrapMode;
		public float time;
		public bool playing;
	}

	/// <summary>
	/// Plays named states: a Once clip stops at its end, Loop repeats, ClampForever keeps playing.
	/// Playing a state stops the others; playing one that is already playing goes on.
	/// </summary>
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public bool playAutomatically = true;
		List<AnimationState> states = new List<AnimationState>();

		public AnimationState this[string name]
		{
			get { return states.Find(s => s.name == name); }
		}

		public bool isPlaying { get { return states.Exists(s => s.playing); } }

		public override string ToString()
		{
			AnimationState state = states.Find(s => s.playing);
			return state == null ? "stopped" : "playing " + state.name;
		}

		public void AddClip(AnimationClip newClip, string newName)
		{
			states.Add(new AnimationState { name = newName, clip = newClip });
			if (clip == null) clip = newClip;
		}

		public bool IsPlaying(string name)
		{
			AnimationState state = this[name];
			return state != null && state.playing;
		}

		public bool Play()
		{
			return clip != null && Play(clip.name);
		}

		public bool Play(string name)
		{
			return Play(name, PlayMode.StopSameLayer);
		}

		public bool Play(string name, PlayMode mode)
		{
			AnimationState state = this[name];
			if (state == null) return false;
			foreach (AnimationState other in states)
			{
				if (other != state) other.playing = false;
			}
			if (!state.playing) state.time = 0;
			state.playing = true;
			return true;
		}

		public void CrossFade(string name)
		{
			Play(name);
		}

		void OnEnable()
		{
			if (playAutomatically) Play();
		}

		void Update()
		{
			foreach (AnimationState state in states)
			{
				if (!state.playing) continue;
				state.time += Time.deltaTime * state.speed;
				if (state.time < state.clip.length) continue;
				if (state.wrapMode == WrapMode.Loop) state.time -= state.clip.length;
				else if (state.wrapMode == WrapMode.ClampForever) state.time = state.clip.length;
				else state.playing = false;
			}
		}
	}

	/// <summary>
	/// An axis-aligned box of the given size around its object's position plus the centre offset.
	/// </summary>
	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 size = Vector3.one;
		public Vector3 center;

		internal bool Touches(Collider other)
		{
			Vector3 d = (transform.position + center) - (other.transform.position + other.center);
			Vector3 reach = (size + other.size) * 0.5f;
			return Math.Abs(d.x) <= reach.x && Math.Abs(d.y) <= reach.y && Math.Abs(d.z) <= reach.z;
		}
	}

	public class CharacterController : Collider
	{
		public bool isGrounded;
		internal List<Collider> contacts = new List<Collider>();

		/// <summary>
		/// Moves, stops at ground level (y = 0), then reports the colliders it touches.
		/// </summary>
		public void Move(Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			isGrounded = p.y <= 0;
			if (isGrounded) p.y = 0;
			transform.position = p;
			Engine.Hits(this);
		}
	}

	public class ControllerColliderHit
	{
		public readonly Collider collider;

		public ControllerColliderHit(Collider collider)
		{
			this.collider = collider;
		}

		public Transform transform { get { return collider.transform; } }
		public GameObject gameObject { get { return collider.gameObject; } }
	}
}
