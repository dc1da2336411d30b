// Stand-in for the game engine's sprites, materials, animation and audio. Nothing is drawn or
// heard: each keeps the state the game sets, so the start can print it.
namespace UnityEngine
{
    /// <summary>
    /// A blank placeholder for art the project does not hold; its name says what it stands for.
    /// </summary>
    public class Sprite : Object
    {
        public Sprite()
        {
            name = string.Empty;
        }

        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class SpriteRenderer : Behaviour
    {
        [SerializeField] private Sprite spriteValue;
        [SerializeField] private Color colorValue = Color.white;
        [SerializeField] private Material materialValue;

        public Sprite sprite
        {
            get { return spriteValue; }
            set { spriteValue = value; }
        }

        public Color color
        {
            get { return colorValue; }
            set { colorValue = value; }
        }

        public Material material
        {
            get { return materialValue; }
            set { materialValue = value; }
        }

        public Material sharedMaterial
        {
            get { return materialValue; }
            set { materialValue = value; }
        }
    }

    /// <summary>
    /// Plays a named clip: the name of the last clip played is kept.
    /// </summary>
    public class Animation : Behaviour
    {
        public string playing;

        public bool Play(string animation)
        {
            playing = animation;
            return true;
        }
    }

    public class Animator : Behaviour
    {
    }

    public class AudioClip : Object
    {
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
        }

        public void PlayDelayed(float delay)
        {
            isPlaying = false;
            Engine.coroutines.Add(new Coroutine(this, Begin(delay)));
        }

        private System.Collections.IEnumerator Begin(float delay)
        {
            yield return new WaitForSeconds(delay);
            Play();
        }
    }
}
