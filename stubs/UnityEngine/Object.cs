// Stand-in for Unity's engine (UnityEngine.dll): the object model. Objects, components and assets,
// plain, with only the members the scripts use. An object may hang under a parent, for activity
// only: a transform's local values are its world values. Nothing is drawn; Engine runs the
// player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) { return ReferenceEquals(Live(a), Live(b)); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        static Object Live(Object o) { return o is null || o.destroyed ? null : o; }

        public static Object FindObjectOfType(Type type)
        {
            return Engine.Behaviours<Component>(true).FirstOrDefault(type.IsInstanceOfType);
        }

        // Behaviours that have woken get OnDestroy first, as in Unity.
        public static void Destroy(Object obj)
        {
            foreach (MonoBehaviour b in ((obj as GameObject)?.components ?? new List<Component> { obj as Component }).OfType<MonoBehaviour>().Where(b => b.awoken).ToList())
                Engine.Call(b, "OnDestroy", null);
            if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else if (obj is GameObject go)
            {
                Engine.objects.Remove(go);
                go.destroyed = true;
                foreach (Component each in go.components) each.destroyed = true;
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true, kept;
        internal List<Component> components = new List<Component>();
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public bool activeSelf { get { return active; } }
        public void SetActive(bool value) { active = value; }
        // Active when it and all its parents are, as Unity's activeInHierarchy.
        internal bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public bool CompareTag(string t) { return tag == t; }
        public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() where T : class { return components.OfType<T>().ToArray(); }
        public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            if (!Engine.loading && c is MonoBehaviour b) Engine.Awake(b);
            return c;
        }

        // Calls the method on every behaviour of the object, as Unity's SendMessage does; an
        // inactive object gets no message.
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy) return;
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) Engine.Call(b, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
        public bool CompareTag(string t) { return gameObject.CompareTag(t); }
        public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
    }

    public class Transform : Component
    {
        public Vector3 position, localScale = new Vector3(1, 1, 1);
        public Transform parent;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localPosition { get { return position; } set { position = value; } }
        public Quaternion localRotation { get { return rotation; } set { rotation = value; } }
        // Moves in the object's own space, as Unity's Translate does by default.
        public void Translate(Vector3 translation) { position = position + rotation * translation; }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
        public void StartCoroutine(string methodName) { Engine.Call(this, methodName, null); }
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
    }

    public class Material
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class BoxCollider : Component
    {
        public bool enabled = true;
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
        public float mass = 1, gravityScale = 1;
        // A force applied over one 0.02 s physics step.
        public void AddForce(Vector2 force)
        {
            velocity = new Vector2(velocity.x + force.x / mass * 0.02f, velocity.y + force.y / mass * 0.02f);
        }
    }

    public class GUISkin : Object { }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }

        // A blank image of the texture's size: the scene has no art.
        public byte[] EncodeToPNG() { return BigGustave.PngBuilder.Create(width, height, false).Save(null); }
    }
}
