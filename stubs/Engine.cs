// Stand-in for the Unity engine (UnityEngine): the player loop that Unity would run. It keeps the
// live objects, clones prefabs, loads the scenes that the example registers, and runs a frame at
// a time on the input it is given. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<(Object target, float at)> doomed = new List<(Object, float)>();
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        private static string sceneToLoad;
        private static bool building;
        private static Collider2D hovered;

        public static int frame { get; private set; }
        public static string activeScene { get; private set; } = "";
        public static bool quitRequested { get; internal set; }

        /// <summary>Registers what builds the scene of that name; SceneManager.LoadScene runs it.</summary>
        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        internal static void LoadScene(string name) => sceneToLoad = name;

        /// <summary>Runs one frame: Start where due, the mouse messages, Update, coroutines, tweens,
        /// then the end of the frame (a scene load, then the destroys that are due).</summary>
        public static void Frame(KeyCode[] keysDown = null, KeyCode[] keysHeld = null, int mouseButtonDown = -1, float scroll = 0f)
        {
            frame++;
            Input.keysDown = new HashSet<KeyCode>(keysDown ?? new KeyCode[0]);
            Input.keysHeld = new HashSet<KeyCode>(keysHeld ?? new KeyCode[0]);
            Input.mouseButtonDown = mouseButtonDown;
            Input.mouseScrollDelta = new Vector2(0, scroll);

            List<MonoBehaviour> running = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
            {
                foreach (Component component in go.components.ToArray())
                {
                    if (component is MonoBehaviour behaviour && Runs(behaviour)) running.Add(behaviour);
                }
            }
            foreach (MonoBehaviour behaviour in running)
            {
                if (!behaviour.started && Runs(behaviour))
                {
                    behaviour.started = true;
                    // A Start that returns IEnumerator only builds its enumerator here and its
                    // body never runs, where Unity runs it as a coroutine.
                    Send(behaviour, "Start");
                }
            }
            SendMouseMessages();
            foreach (MonoBehaviour behaviour in running)
            {
                if (Runs(behaviour)) Send(behaviour, "Update");
            }
            StepCoroutines();
            DG.Tweening.DOTween.Step(Time.deltaTime);
            EndFrame();
        }

        /// <summary>Runs frames for that many seconds.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Time.frameStep) && !quitRequested; i++) Frame();
        }

        /// <summary>Puts the mouse at a point of the screen, in pixels; it stays there.</summary>
        public static void MoveMouse(Vector3 screenPoint) => Input.mousePosition = screenPoint;

        /// <summary>Forgets every object, coroutine and tween, for a fresh start in the same process.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) Kill(go);
            objects.Clear();
            coroutines.Clear();
            doomed.Clear();
            DG.Tweening.DOTween.KillAll();
            sceneToLoad = null;
            activeScene = "";
            hovered = null;
            Input.mousePosition = Vector3.zero;
            quitRequested = false;
        }

        private static bool Runs(MonoBehaviour behaviour) => !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;

        private static void EndFrame()
        {
            if (sceneToLoad != null)
            {
                string name = sceneToLoad;
                sceneToLoad = null;
                foreach (GameObject go in objects.ToArray())
                {
                    if (go.transform.parent == null && !go.kept) Kill(go);
                }
                activeScene = name;
                Console.WriteLine("[scene] " + name);
                building = true;
                scenes[name]();
                building = false;
                foreach (GameObject go in objects.ToArray())
                {
                    if (go.transform.parent == null) Awaken(go);
                }
            }
            foreach ((Object target, float at) in doomed.ToArray())
            {
                if (at > Time.time + 1e-4f) continue;
                doomed.Remove((target, at));
                if (target is GameObject go) Kill(go);
                else if (target is Component component)
                {
                    component.destroyed = true;
                    component.gameObject.components.Remove(component);
                }
            }
        }

        internal static void Destroy(Object target, float delay)
        {
            if (target is not null) doomed.Add((target, Time.time + delay));
        }

        private static void Kill(GameObject go)
        {
            if (go.destroyed) return;
            for (int i = go.transform.childCount - 1; i >= 0; i--) Kill(go.transform.GetChild(i).gameObject);
            go.transform.Link(null);
            // No OnDisable or OnDestroy is sent to the components here, unlike Unity.
            go.destroyed = true;
            foreach (Component component in go.components) component.destroyed = true;
            objects.Remove(go);
        }

        /// <summary>Calls Awake on the components of an active object and its active children that
        /// have not had it. While a scene is built, Awake waits until the whole scene is there.</summary>
        internal static void Awaken(GameObject go)
        {
            if (building || !go.activeInHierarchy) return;
            foreach (Component component in go.components.ToArray())
            {
                if (component is MonoBehaviour behaviour && !behaviour.awoken)
                {
                    // No OnEnable follows Awake here, where Unity calls it on each enabled
                    // behaviour.
                    behaviour.awoken = true;
                    Send(behaviour, "Awake");
                }
            }
            for (int i = 0; i < go.transform.childCount; i++) Awaken(go.transform.GetChild(i).gameObject);
        }

        /// <summary>Calls the method of that name with no parameters, if the behaviour has one. As in
        /// Unity, an exception is logged and the frame goes on.</summary>
        internal static void Send(Component target, string message)
        {
            Type type = target.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                messages[(type, message)] = method;
            }
            if (method == null) return;
            try
            {
                method.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
            }
        }

        internal static void LogException(Exception e) => Console.WriteLine("Error: " + e);

        /// <summary>OnMouseExit when the pointer leaves a collider, OnMouseOver each frame it is on
        /// one, OnMouseDown on a left press, to the behaviours of the collider's object.</summary>
        private static void SendMouseMessages()
        {
            // Unlike Unity, no OnMouseEnter, OnMouseUp or OnMouseDrag is sent, and only a 2D
            // collider at the pointer's world point is found.
            Camera camera = Camera.main;
            Collider2D under = camera == null ? null : Physics2D.Raycast(camera.ScreenToWorldPoint(Input.mousePosition), Vector2.zero).collider;
            if (hovered != null && hovered != under) SendToAll(hovered.gameObject, "OnMouseExit");
            hovered = under;
            if (under == null) return;
            if (Input.GetMouseButtonDown(0)) SendToAll(under.gameObject, "OnMouseDown");
            SendToAll(under.gameObject, "OnMouseOver");
        }

        private static void SendToAll(GameObject go, string message)
        {
            foreach (Component component in go.components.ToArray())
            {
                if (component is MonoBehaviour behaviour && Runs(behaviour)) Send(behaviour, message);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
            if (Step(coroutine)) coroutines.Add(coroutine);
            return coroutine;
        }

        private static bool Step(Coroutine coroutine)
        {
            try
            {
                if (!coroutine.routine.MoveNext()) return false;
            }
            catch (Exception e)
            {
                LogException(e);
                return false;
            }
            coroutine.steppedFrame = frame;
            // Any yielded value other than WaitForSeconds, a Coroutine included, waits only one
            // frame here, where Unity waits for a yielded coroutine to end.
            coroutine.resumeAt = Time.time + (coroutine.routine.Current is WaitForSeconds wait ? wait.seconds : 0f);
            return true;
        }

        private static void StepCoroutines()
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                // A coroutine stops here only when its owner is destroyed; Unity also stops it
                // when the owner's object is made inactive.
                if (coroutine.owner == null) coroutines.Remove(coroutine);
                else if (coroutine.steppedFrame < frame && coroutine.resumeAt <= Time.time + 1e-4f && !Step(coroutine)) coroutines.Remove(coroutine);
            }
        }

        /// <summary>Clones the whole tree: each component anew, with its public and [SerializeField]
        /// fields copied, and references into the original tree pointed at the matching clone.</summary>
        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> twins = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(original, null, twins);
            clone.name = original.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in twins)
            {
                if (pair.Key is Component source && !(source is Transform)) CopyFields(source, (Component)pair.Value, twins);
            }
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Awaken(clone);
            return clone;
        }

        private static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> twins)
        {
            GameObject copy = source.transform is RectTransform ? new GameObject(source.name, typeof(RectTransform)) : new GameObject(source.name);
            copy.tag = source.tag;
            copy.SetActiveQuietly(source.activeSelf);
            copy.transform.Link(parent);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            if (source.transform is RectTransform rect) ((RectTransform)copy.transform).sizeDelta = rect.sizeDelta;
            twins[source] = copy;
            twins[source.transform] = copy.transform;
            foreach (Component component in source.components)
            {
                if (component is Transform) continue;
                Component twin = (Component)Activator.CreateInstance(component.GetType(), true);
                copy.Attach(twin);
                twins[component] = twin;
            }
            for (int i = 0; i < source.transform.childCount; i++) CloneTree(source.transform.GetChild(i).gameObject, copy.transform, twins);
            return copy;
        }

        private static void CopyFields(Component source, Component copy, Dictionary<Object, Object> twins)
        {
            for (Type type = source.GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!field.IsPublic && !field.IsDefined(typeof(SerializeField))) continue;
                    object value = field.GetValue(source);
                    if (value is Object reference && twins.TryGetValue(reference, out Object twin)) value = twin;
                    // Arrays, lists and other class values end up shared between the original and
                    // the clone here, where Unity's serialization gives the clone its own copies.
                    field.SetValue(copy, value);
                }
            }
        }
    }
}
