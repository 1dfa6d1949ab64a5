// Stand-in for Unity's player loop and scene loading: not Unity itself. The example hands it the
// scene builders, as Unity's scene files would, and runs its frames.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Builds the scene of a build index; set by the host.
        /// </summary>
        public static Action<int> buildScene;
        public static List<GameObject> roots = new List<GameObject>();
        internal static List<GameObject> destroyed = new List<GameObject>();
        internal static int sceneToLoad = -1;
        static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// Drops every object of the scene and builds the scene of that index; statics stay.
        /// </summary>
        public static void Load(int index)
        {
            roots.Clear();
            destroyed.Clear();
            sceneToLoad = -1;
            buildScene(index);
        }

        /// <summary>
        /// Takes an object out of the scene so that it never runs and only serves Instantiate.
        /// </summary>
        public static GameObject Prefab(GameObject go)
        {
            roots.Remove(go);
            return go;
        }

        /// <summary>
        /// One frame: Start on every active script not yet started, then the input, then Update on
        /// every started one, then Destroy and LoadScene take effect.
        /// </summary>
        public static void Frame(Action input = null)
        {
            foreach (MonoBehaviour b in Scripts(roots))
            {
                if (!b.started && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            input?.Invoke();
            foreach (MonoBehaviour b in Scripts(roots))
            {
                if (b.started && b.gameObject.activeInHierarchy)
                {
                    Send(b, "Update");
                }
            }
            Input.keysDown.Clear();
            foreach (GameObject go in destroyed.ToArray())
            {
                if (go.activeInHierarchy)
                {
                    Disable(go);
                }
                go.transform.Detach();
            }
            destroyed.Clear();
            if (sceneToLoad >= 0)
            {
                Load(sceneToLoad);
            }
        }

        internal static void Disable(GameObject go)
        {
            foreach (MonoBehaviour b in Scripts(new[] { go }))
            {
                Send(b, "OnDisable");
            }
        }

        /// <summary>
        /// The scripts of the objects active in the hierarchy, parents before children.
        /// </summary>
        static List<MonoBehaviour> Scripts(IEnumerable<GameObject> tops)
        {
            var found = new List<MonoBehaviour>();
            foreach (GameObject go in tops)
            {
                Collect(go, found);
            }
            return found;
        }

        static void Collect(GameObject go, List<MonoBehaviour> found)
        {
            if (!go.activeSelf)
            {
                return;
            }
            foreach (Component c in go.components)
            {
                if (c is MonoBehaviour b)
                {
                    found.Add(b);
                }
            }
            foreach (Transform child in go.transform)
            {
                Collect(child.gameObject, found);
            }
        }

        static void Send(MonoBehaviour b, string message)
        {
            Type type = b.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                }
                messages[(type, message)] = method;
            }
            method?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
