// Stand-in for the Unity engine's built-in components: they hold or record what they are told
// (Animator parameters, AudioSource playback for its clip's length, particles, rigidbody values,
// sprites and text meshes); nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect, name = texture?.name ?? "" }; }
    }

    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Font : Object { }
    public class AudioClip : Object { public float length = 1f; }

    public class Renderer : Component { public bool enabled = true; }
    public class SpriteRenderer : Renderer { public Sprite sprite; public Color color = Color.white; }
    public class TrailRenderer : Renderer { }
    public class MeshRenderer : Renderer { public string sortingLayerName = "Default"; public int sortingOrder; }
    public class TextMesh : Component { public string text = ""; public Color color = Color.white; }
    public class Canvas : Behaviour { }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
    }

    public class Collision { public Transform transform; public GameObject gameObject; }

    public class ParticleSystem : Component
    {
        public bool loop = true;
        public float gravityModifier;
        public bool isPlaying;
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1f;
        /// As in Unity, a source plays its clip each time it becomes active and enabled.
        public bool playOnAwake = true;
        internal bool onEnableSent;
        float endTime = -1;
        public bool isPlaying { get { return Time.time < endTime; } }
        public void Play() { endTime = Time.time + (clip != null ? clip.length : 0f); }
        public void Stop() { endTime = -1; }
    }

    public class Animator : Behaviour
    {
        public float speed = 1f;
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        /// Triggers still set at the end of the frame count as fired; a trigger reset in the
        /// frame it was set never fires.
        public readonly HashSet<string> triggers = new HashSet<string>();
        public string state;
        public float normalizedTime;
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
        public void SetTrigger(string name) { triggers.Add(name); }
        public void ResetTrigger(string name) { triggers.Remove(name); }
        public void Play(string stateName) { Play(stateName, -1, 0f); }
        public void Play(string stateName, int layer, float normalizedTime) { state = stateName; this.normalizedTime = normalizedTime; }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Transform transform;
        public Vector3 point;
    }

    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);
        public static Camera main
        {
            get
            {
                foreach (Object o in Engine.FindActive(typeof(Camera)))
                    if (((Camera)o).CompareTag("MainCamera")) return (Camera)o;
                return null;
            }
        }
        /// Screen points map one to one onto world x and y; the ray looks down +z.
        public Ray ScreenPointToRay(Vector3 position) { return new Ray(new Vector3(position.x, position.y, -1000f), Vector3.forward); }
    }

    public static class Physics
    {
        /// What a touch reaches: an active object on a masked layer within this distance of the point.
        public static float hitRadius = 0.5f;

        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = new RaycastHit();
            float best = float.MaxValue;
            foreach (GameObject go in Engine.allObjects)
            {
                if ((layerMask & (1 << go.layer)) == 0 || !go.activeInHierarchy) continue;
                Vector3 p = go.transform.position;
                float d = new Vector3(p.x - ray.origin.x, p.y - ray.origin.y, 0).magnitude;
                if (d > hitRadius || d >= best) continue;
                best = d;
                hit.transform = go.transform;
                hit.point = new Vector3(ray.origin.x, ray.origin.y, p.z);
            }
            return hit.transform != null;
        }
    }
}
