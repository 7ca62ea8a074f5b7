// Stands in for Unity's components and assets that have no behaviour here (no renderer, no audio
// device, no particles): they hold their values; nothing is drawn or heard.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public float orthographicSize = 5;

        /// <summary>The first active camera tagged MainCamera.</summary>
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        /// <summary>An orthographic projection onto the fixed screen, in pixels.</summary>
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            float halfWidth = orthographicSize * Screen.width / Screen.height;
            return new Vector3((p.x - c.x) / (2 * halfWidth) * Screen.width + Screen.width / 2f,
                (p.y - c.y) / (2 * orthographicSize) * Screen.height + Screen.height / 2f, p.z - c.z);
        }
    }

    /// <summary>A blank sprite one unit square.</summary>
    public class Sprite : Object
    {
        public Bounds bounds = new Bounds(Vector3.zero, new Vector3(1, 1, 0));
    }

    public sealed class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Material material;
        public Color color = Color.white;
        public bool flipX, flipY;
    }

    public class Material : Object { }
    public class Texture2D : Object { }
    public class ScriptableObject : Object { }
    public class Resources { }
    public class RuntimeAnimatorController : Object { }
    public class AnimatorOverrideController : RuntimeAnimatorController { }

    public sealed class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        public void Play(string stateName) { }
    }

    /// <summary>A silent clip; a blank one lasts one second.</summary>
    public class AudioClip : Object
    {
        public float length = 1;
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        double startedAt = double.NegativeInfinity;

        public bool isPlaying => clip != null && Engine.time - startedAt < clip.length;
        public void Play() => startedAt = Engine.time;
    }

    public struct ParticleCollisionEvent
    {
        public Component colliderComponent;
    }

    public sealed class ParticleSystem : Component
    {
        readonly List<GameObject> hits = new List<GameObject>();
        public bool isPlaying { get; private set; } = true;

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;

        public int GetCollisionEvents(GameObject other, List<ParticleCollisionEvent> events)
        {
            events.Clear();
            events.AddRange(hits.Where(h => h == other).Select(h => new ParticleCollisionEvent { colliderComponent = h.transform }));
            return events.Count;
        }

        /// <summary>What the physics would report: this system's particles hit other, and the
        /// scripts on this object hear OnParticleCollision.</summary>
        public void Collide(GameObject other)
        {
            hits.Add(other);
            foreach (MonoBehaviour m in gameObject.components.OfType<MonoBehaviour>().ToList())
                m.GetType().GetMethod("OnParticleCollision", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)
                    ?.Invoke(m, new object[] { other });
            hits.Remove(other);
        }
    }
}
