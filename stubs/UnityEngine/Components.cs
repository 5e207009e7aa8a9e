// Stand-in for the Unity engine's built-in components: plain state, no rendering, sound or physics
// simulation (Physics in Engine.cs answers the raycasts from BoxCollider boxes).
namespace UnityEngine
{
    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
        public int fontSize;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Bounds bounds;
        public Material material = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { }
    }

    // No animation runs here, so none is ever playing.
    public class Animation : Behaviour
    {
        public bool isPlaying { get { return false; } }
        public void Play() { }
        public void CrossFade(string animation) { }
    }

    public class Animator : Behaviour { }

    // Orthographic at the origin: a screen point is the world point of the same x and y.
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public float aspect { get { return (float)Screen.width / Screen.height; } }
        public Ray ScreenPointToRay(Vector3 position) { return new Ray(new Vector3(position.x, position.y, -1000), new Vector3(0, 0, 1)); }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
    }
}
