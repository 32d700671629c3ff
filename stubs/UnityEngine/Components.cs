// Stand-in for the Unity engine (UnityEngine), written for this game: assets (AudioClip, Sprite, Font, Material, Texture) and the device components (AudioSource, Camera, Canvas, MeshRenderer).
namespace UnityEngine
{
    public enum FilterMode { Point, Bilinear }

    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class Texture : Object
    {
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
    }

    public class Material : Object
    {
        public Texture mainTexture { get; set; } = new Texture();
    }

    public class Font : Object
    {
        public Material material { get; set; } = new Material();
    }

    /// <summary>Nothing is heard: a play only counts.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public int PlayCount { get; private set; }

        public void Play() => PlayCount++;
    }

    public class Camera : Behaviour { }

    public class Canvas : Behaviour { }

    public class MeshRenderer : Component
    {
        public bool enabled { get; set; } = true;
    }
}
