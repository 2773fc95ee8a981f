// Stand-in for the Unity engine's scene objects: GameObject, Component, Transform and MonoBehaviour.
// Scripts get their messages by name, as Unity sends them, private methods included.
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        /// <summary>
        /// A new object's tag is null in this stub, whereas in Unity it is "Untagged".
        /// </summary>
        public string tag;
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();

        bool activeSelf = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        // A transform type among the components (RectTransform) takes the place of the plain Transform.
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Type transformType = components.FirstOrDefault(typeof(Transform).IsAssignableFrom) ?? typeof(Transform);
            transform = (Transform)Attach(transformType);
            foreach (Type type in components.Where(type => type != transformType))
                Attach(type);
            Engine.Register(this);
        }

        /// <summary>
        /// In Unity, AddComponent on an active object calls the new script's Awake and OnEnable at
        /// once; here it only attaches, and the script wakes at the next Refresh from SetActive or
        /// Engine.LoadScene.
        /// </summary>
        public T AddComponent<T>() where T : Component => (T)Attach(typeof(T));

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        Component Attach(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            activeSelf = value;
            Refresh();
        }

        // Sends Awake, OnEnable or OnDisable wherever a script's active state has changed, here and below.
        internal void Refresh()
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
                script.Activate(activeInHierarchy);
            foreach (Transform child in transform.children.ToList())
                child.gameObject.Refresh();
        }

        /// <summary>
        /// A message that no script defines is silently ignored here, whereas Unity's SendMessage
        /// logs an error by default.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
                script.Send(methodName, value);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];
    }

    public class RectTransform : Transform { }

    public class MonoBehaviour : Component
    {
        bool awake, active, started;

        internal void Activate(bool value)
        {
            if (active == value)
                return;
            if (value && !awake)
            {
                awake = true;
                Send("Awake");
            }
            active = value;
            Send(value ? "OnEnable" : "OnDisable");
        }

        internal void Frame()
        {
            if (!active)
                return;
            if (!started)
            {
                started = true;
                Send("Start");
            }
            Send("Update");
        }

        internal void Send(string methodName, params object[] args)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
        }

        public void Invoke(string methodName, float time) => Engine.Schedule(this, methodName, time);
    }
}
