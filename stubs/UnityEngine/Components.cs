// Stand-in for the Unity engine (not Unity's code): the components and assets the game's scripts use.
// Art and sound are not shipped, so a Sprite or AudioClip is a blank placeholder named by its path and
// no sound is made; an AudioSource only keeps its playing time, which the frame advances.
namespace UnityEngine
{
	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class TextAsset : Object
	{
		public TextAsset(string text)
		{
			this.text = text;
		}

		public string text { get; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool playOnAwake = true;
		public float time;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			time = 0f;
			isPlaying = true;
		}

		public void Stop()
		{
			time = 0f;
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
		}
	}

	public class Renderer : Component
	{
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = new Color(1f, 1f, 1f, 1f);
		public bool flipX;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
	}
}
