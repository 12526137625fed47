//Stand-in for the Unity engine: sprites, bodies, colliders and sound
using System;
using System.Linq;

namespace UnityEngine
{
    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1);
    }

    //Moves by its velocity each frame, with no gravity
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Component
    {
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        //With a zero direction: the collider, on a layer in the mask, whose circle holds the point
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            // Direction and distance are ignored here, and the first match in creation order wins;
            // Unity casts along the direction to the nearest collider.
            RaycastHit2D hit = new RaycastHit2D();
            foreach (GameObject obj in Engine.objects.Where(o => ((1 << o.layer) & layerMask) != 0 && o.GetComponent<CircleCollider2D>() != null))
            {
                CircleCollider2D circle = obj.GetComponent<CircleCollider2D>();
                Vector3 scale = obj.transform.localScale;
                float radius = circle.radius * Math.Max(Math.Abs(scale.x), Math.Abs(scale.y));
                float dx = origin.x - obj.transform.position.x, dy = origin.y - obj.transform.position.y;
                if (dx * dx + dy * dy <= radius * radius)
                {
                    hit.collider = circle;
                    return hit;
                }
            }
            return hit;
        }
    }

    public class AudioClip : Object
    {
        internal bool microphone;
    }

    //Plays its clip; a microphone's clip gives the microphone's current samples
    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public bool mute;
        bool playing;

        public bool isPlaying { get { return playing; } }

        public void Play()
        {
            playing = true;
        }

        public void GetOutputData(float[] samples, int channel)
        {
            float level = playing && clip != null && clip.microphone ? Microphone.level : 0;
            for (int i = 0; i < samples.Length; i++)
            {
                samples[i] = i % 2 == 0 ? level : -level;
            }
        }
    }

    //Records at the level that the host sets; with none present, Start gives no clip and nothing records
    public static class Microphone
    {
        internal static float level;
        internal static bool present = true;
        static int frequency;
        static double started = -1;

        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            Microphone.frequency = frequency;
            started = present ? Engine.now : -1;
            return present ? new AudioClip { name = "Microphone", microphone = true } : null;
        }

        public static void End(string deviceName)
        {
            started = -1;
        }

        //Samples recorded since Start, above 0 while it records
        public static int GetPosition(string deviceName)
        {
            return started < 0 ? 0 : 1 + (int)((Engine.now - started) * frequency);
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// AddComponent ignores this here; Unity adds the required component first.
        /// </summary>
        public RequireComponent(Type requiredComponent)
        {
        }
    }
}
