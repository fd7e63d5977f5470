// Stand-in for Unity's components (physics, rendering, animation, audio, UI) and Unity Ads: the
// members that the scripts and the host set and read.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyConstraints2D { None = 0, FreezeAll = 7 }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public RigidbodyConstraints2D constraints;
        public float gravityScale = 1f;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public struct ContactPoint2D
    {
        public Vector2 point;
    }

    public class Collision2D
    {
        public GameObject gameObject;
        public ContactPoint2D[] contacts;
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
    }

    /// <summary>The runtime's physics and visibility, without a physics engine or a renderer.</summary>
    internal static class Physics
    {
        internal static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        /// <summary>Moves the bodies, rests them on static boxes and sends trigger and collision messages.</summary>
        internal static void Step(List<GameObject> live)
        {
            float dt = Time.deltaTime;
            foreach (var rb in live.SelectMany(o => o.components.OfType<Rigidbody2D>()))
            {
                if (rb.constraints == RigidbodyConstraints2D.FreezeAll) continue;
                rb.velocity = rb.velocity + Physics2D.gravity * (rb.gravityScale * dt);
                rb.transform.position = rb.transform.position + (Vector3)(rb.velocity * dt);
            }
            var boxes = live.SelectMany(o => o.components.OfType<BoxCollider2D>()).ToList();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    var ra = a.GetComponent<Rigidbody2D>();
                    var rb = b.GetComponent<Rigidbody2D>();
                    var contacts = Meet(a, b);
                    if ((ra == null && rb == null) || contacts == null) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (!trigger && ra != null && rb == null) Rest(ra, a, b);
                    if (!trigger && rb != null && ra == null) Rest(rb, b, a);
                    now.Add((a, b));
                    bool stay = touching.Contains((a, b));
                    if (trigger && !stay)
                    {
                        a.gameObject.SendMessage("OnTriggerEnter2D", b);
                        b.gameObject.SendMessage("OnTriggerEnter2D", a);
                    }
                    else if (!trigger)
                    {
                        string message = stay ? "OnCollisionStay2D" : "OnCollisionEnter2D";
                        a.gameObject.SendMessage(message, new Collision2D { gameObject = b.gameObject, contacts = contacts });
                        b.gameObject.SendMessage(message, new Collision2D { gameObject = a.gameObject, contacts = contacts });
                    }
                }
            touching = now;
        }

        /// <summary>Where two boxes meet: the ends of the side they share, or null.</summary>
        static ContactPoint2D[] Meet(BoxCollider2D a, BoxCollider2D b)
        {
            Vector2 pa = a.transform.position, pb = b.transform.position;
            float left = System.Math.Max(pa.x - a.size.x / 2, pb.x - b.size.x / 2), right = System.Math.Min(pa.x + a.size.x / 2, pb.x + b.size.x / 2);
            float bottom = System.Math.Max(pa.y - a.size.y / 2, pb.y - b.size.y / 2), top = System.Math.Min(pa.y + a.size.y / 2, pb.y + b.size.y / 2);
            if (left > right || bottom > top) return null;
            Vector2 first = top - bottom <= right - left ? new Vector2(left, (top + bottom) / 2) : new Vector2((left + right) / 2, bottom);
            Vector2 second = top - bottom <= right - left ? new Vector2(right, first.y) : new Vector2(first.x, top);
            return new[] { new ContactPoint2D { point = first }, new ContactPoint2D { point = second } };
        }

        /// <summary>A body coming down onto a static box rests on its top.</summary>
        static void Rest(Rigidbody2D body, BoxCollider2D box, BoxCollider2D ground)
        {
            float top = ground.transform.position.y + ground.size.y / 2;
            Vector3 p = body.transform.position;
            if (body.velocity.y > 0 || p.y < top) return;
            body.transform.position = new Vector3(p.x, top + box.size.y / 2, p.z);
            body.velocity.y = 0;
        }

        /// <summary>Tells each renderer's object when it comes into or goes out of the main camera's view.</summary>
        internal static void See(List<GameObject> live)
        {
            var camera = live.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
            if (camera == null) return;
            Vector3 c = camera.transform.position;
            foreach (var renderer in live.SelectMany(o => o.components.OfType<Renderer>()).ToList())
            {
                Vector3 p = renderer.transform.position;
                bool visible = Mathf.Abs(p.x - c.x) <= camera.orthographicSize * camera.aspect && Mathf.Abs(p.y - c.y) <= camera.orthographicSize;
                if (visible == renderer.isVisible) continue;
                renderer.isVisible = visible;
                renderer.gameObject.SendMessage(visible ? "OnBecameVisible" : "OnBecameInvisible");
            }
        }
    }

    public class Sprite : Object
    {
    }

    public class Renderer : Component
    {
        public string sortingLayerName = "Default";
        public bool isVisible { get; internal set; }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class ParticleRenderer : Renderer
    {
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float aspect = 16f / 9f;
    }

    public class AnimationEvent
    {
        public string functionName;
        public float time;
        public string stringParameter;
    }

    /// <summary>Loops over its length while the Animator's bool of its name is true; a clip with no name plays otherwise.</summary>
    public class AnimationClip : Object
    {
        public float length = 1f;
        public AnimationEvent[] events = new AnimationEvent[0];
    }

    public class Animator : Behaviour
    {
        public AnimationClip[] clips = new AnimationClip[0];
        internal Dictionary<string, bool> bools = new Dictionary<string, bool>();
        AnimationClip playing;
        float clipTime;

        public void SetBool(string name, bool value) { bools[name] = value; }
        public void SetFloat(string name, float value) { }
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;

        /// <summary>Plays the clip of the frame and calls the methods of the events that its time passes.</summary>
        internal void Step()
        {
            var clip = clips.FirstOrDefault(c => c.name != null && GetBool(c.name)) ?? clips.FirstOrDefault(c => c.name == null);
            if (clip != playing)
            {
                playing = clip;
                clipTime = 0;
            }
            if (clip == null) return;
            float from = clipTime;
            clipTime += Time.deltaTime;
            Fire(clip, from, clipTime);
            if (clipTime < clip.length) return;
            clipTime -= clip.length;
            Fire(clip, 0, clipTime);
        }

        void Fire(AnimationClip clip, float from, float to)
        {
            foreach (var e in clip.events.Where(e => e.time >= from && e.time < to))
                gameObject.SendMessage(e.functionName, e.stringParameter);
        }

        internal override Object Clone()
        {
            var copy = (Animator)base.Clone();
            copy.bools = new Dictionary<string, bool>(bools);
            return copy;
        }
    }

    /// <summary>Plays by logging "sound name"; it plays until stopped.</summary>
    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Debug.Log("sound " + gameObject.name);
        }

        public void Stop() { isPlaying = false; }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isSupported => true;
        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId)
        {
            isInitialized = true;
            Debug.Log("Unity Ads initialized: " + gameId);
        }
    }
}
