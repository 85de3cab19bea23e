// Stand-in for the Unity engine's UI, events, pointer and scene parts (UnityEngine.UI,
// UnityEngine.Events, UnityEngine.EventSystems, UnityEngine.SceneManagement), with only the
// members that this project's scripts and its example call. It plays the screen: whenever a text
// is set to a new value, one line "[object name] text" is printed. Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        [SerializeField] private string shownText = "";

        public RectTransform rectTransform => transform as RectTransform;

        protected string ShownText
        {
            get => shownText;
            set
            {
                if (value == shownText) return;
                shownText = value;
                Console.WriteLine("[" + name + "] " + value);
            }
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Text : Graphic
    {
        public string text { get => ShownText; set => ShownText = value; }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>At the end of the frame: every object not kept by DontDestroyOnLoad goes, then
        /// the scene registered under that name is built.</summary>
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);

        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
    }
}
