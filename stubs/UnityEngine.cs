// Stand-in for the Unity engine, which is not rebuilt here: only the members the project calls. In place of
// Unity's player, Player.Frame runs a frame (clock, Start, Update) and Player.Clear unloads the scene.
// A TextAsset is read from Resources/ beside the program; other assets are blank placeholders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static void Destroy(Object obj)
        {
            // Only a GameObject is destroyed here, and at once with its OnDestroy calls; Unity
            // also destroys components and waits for the end of the frame.
            var go = obj as GameObject;
            if (go == null || go.m_Destroyed)
                return;
            go.m_Destroyed = true;
            GameObject.s_All.Remove(go);
            foreach (var behaviour in go.m_Components.OfType<MonoBehaviour>().Where(b => b.m_Awoken).ToArray())
                behaviour.Call("OnDestroy");
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> s_All = new List<GameObject>();
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_Destroyed;

        public GameObject(string name)
        {
            this.name = name;
            s_All.Add(this);
            // Every object gets a RectTransform here, where Unity gives objects made in code a
            // plain Transform.
            AddComponent<RectTransform>();
        }

        public Transform transform { get { return (Transform)m_Components[0]; } }
        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            activeSelf = value;
            if (value)
                foreach (var behaviour in m_Components.OfType<MonoBehaviour>().ToArray())
                    behaviour.Enable();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            m_Components.Add(component);
            if (activeSelf)
                (component as MonoBehaviour)?.Enable();
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return m_Components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            // Only the object's own flag counts here, not its parents' as in Unity.
            return s_All.FirstOrDefault(go => go.activeSelf && go.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Transform parent { get; set; }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
        public Vector2 anchoredPosition { get; set; }
    }

    public class MonoBehaviour : Component
    {
        internal bool m_Awoken, m_Started;

        internal void Enable()
        {
            if (!m_Awoken)
            {
                m_Awoken = true;
                Call("Awake");
            }
            Call("OnEnable");
        }

        internal void Call(string method)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke(this, null);
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class AudioSource : Component
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying never turns false again here, while Unity clears it when the clip ends or
            // on Stop.
            isPlaying = true;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get { return 0.25f; } }
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new()
        {
            // Any path gives a new asset named after it, where Unity gives null for an asset it
            // does not find.
            var asset = new T { name = path };
            if (asset is TextAsset textAsset)
            {
                string file = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path)), Path.GetFileName(path) + ".*").FirstOrDefault();
                if (file == null)
                    return null;
                textAsset.text = File.ReadAllText(file);
            }
            return asset;
        }
    }

    public static class Player
    {
        public static void Frame()
        {
            Time.time += Time.deltaTime;
            var behaviours = GameObject.s_All.SelectMany(go => go.m_Components.OfType<MonoBehaviour>()).ToArray();
            foreach (var behaviour in behaviours.Where(b => !b.m_Started))
            {
                if (Runs(behaviour))
                {
                    behaviour.m_Started = true;
                    behaviour.Call("Start");
                }
            }
            foreach (var behaviour in behaviours)
            {
                if (Runs(behaviour))
                    behaviour.Call("Update");
            }
        }

        public static void Clear()
        {
            while (GameObject.s_All.Count > 0)
                Object.Destroy(GameObject.s_All[0]);
        }

        static bool Runs(MonoBehaviour behaviour)
        {
            return !behaviour.gameObject.m_Destroyed && behaviour.gameObject.activeSelf;
        }
    }

    public sealed class SerializeField : Attribute { }

    public sealed class HideInInspector : Attribute { }

    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public sealed class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text { get; set; } = "";
        public int fontSize { get; set; } = 14;
        /// <summary>
        /// An estimate: "Bob" at size 14 gives 3 × 14 × 0.5 = 21, where Unity measures the font.
        /// </summary>
        public float preferredWidth { get { return text.Length * fontSize * 0.5f; } }
    }

    public class Image : Component
    {
        public Sprite sprite { get; set; }
    }

    public class Button : Component
    {
        public Events.UnityEvent onClick { get; } = new Events.UnityEvent();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> m_Listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            m_Listeners.Add(call);
        }

        public void RemoveListener(UnityAction call)
        {
            m_Listeners.Remove(call);
        }

        public void Invoke()
        {
            foreach (var call in m_Listeners.ToArray())
                call();
        }
    }
}

namespace UnityEngine.EventSystems
{
}
