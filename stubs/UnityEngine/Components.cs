// Stand-in for the Unity engine's renderers, colliders, animators and sound: they hold what the
// scripts set, and the AudioSource, standing in for the speaker, reports each clip it plays.
namespace UnityEngine
{
    public struct Color
    {
        public float a;
    }

    public class Sprite
    {
        public string name;
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color { a = 1 };
        public Sprite sprite;
    }

    public class Collider2D : Component { }

    // Gets the scripts' messages only to go back to no state when its object is switched off, as Unity's does.
    public class Animator : MonoBehaviour
    {
        // The state last played; nothing is drawn.
        public string state { get; private set; }

        public void Play(string stateName) => state = stateName;

        void OnDisable() => state = null;
    }

    public class AudioClip
    {
        public string name;
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) => Debug.Log("AudioSource: " + clip.name);
    }
}
