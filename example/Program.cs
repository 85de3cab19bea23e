// The example plays Unity's part: it registers the scenes, loads the main menu, and runs the
// frames on commands read from standard input, one a line.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int seedAt = Array.IndexOf(args, "--seed");
            // "--seed 42" seeds with 42. With no --seed, or with nothing after it,
            // Environment.TickCount is used, so runs differ. A non-numeric seed makes int.Parse
            // throw here, outside Play's handler.
            Boot(seedAt >= 0 && seedAt + 1 < args.Length ? int.Parse(args[seedAt + 1]) : Environment.TickCount);
            string line;
            // Reading stops when standard input ends or when Engine.quitRequested is set, which
            // Application.Quit does.
            while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
            {
                Play(line);
            }
        }

        /// <summary>Starts as the game does: the main menu, after one frame.</summary>
        public static void Boot(int seed)
        {
            // Seeding first makes every Random draw, including those made while building scenes,
            // repeat for the same seed.
            UnityEngine.Random.InitState(seed);
            Scenes.Register();
            SceneManager.LoadScene("MainMenu");
            Engine.Frame();
        }

        /// <summary>Plays one command line; a wrong line prints an error and nothing else happens.</summary>
        public static void Play(string line)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) return;
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // rest keeps everything after the command word, inner spaces included: "button Back to
            // main menu" gives "Back to main menu".
            string rest = line.Substring(words[0].Length).Trim();
            try
            {
                switch (words[0])
                {
                    case "wait":
                        Engine.Run(Number(words[1]));
                        break;
                    case "key":
                        Engine.Frame(new[] { Key(words[1]) });
                        break;
                    case "hold":
                        KeyCode key = Key(words[1]);
                        Engine.Frame(new[] { key });
                        // "hold key seconds" plays one key-down frame, then round(seconds /
                        // frameStep) - 1 held frames. For example, "hold D 0.5" gives 15 frames in
                        // all, stopping early if a quit is requested.
                        for (int i = 1; i < Math.Round(Number(words[2]) / Time.frameStep) && !Engine.quitRequested; i++) Engine.Frame(null, new[] { key });
                        break;
                    case "click":
                    case "rclick":
                        PutMouse(words);
                        // click presses mouse button 0 and rclick button 1, at world point x y.
                        Engine.Frame(mouseButtonDown: words[0] == "click" ? 0 : 1);
                        break;
                    case "point":
                        PutMouse(words);
                        Engine.Frame();
                        break;
                    case "scroll":
                        Engine.Frame(scroll: Number(words[1]));
                        break;
                    case "button":
                        Button button = Named<Button>(rest);
                        // A button that is not interactable is not clicked, but a frame still
                        // runs.
                        if (button.interactable) button.onClick.Invoke();
                        Engine.Frame();
                        break;
                    case "enter":
                        // Every component on the object that handles pointer-enter gets one call,
                        // each with a new empty event.
                        foreach (Component handler in Named<Component>(rest).GetComponents(typeof(IPointerEnterHandler))) ((IPointerEnterHandler)handler).OnPointerEnter(new PointerEventData());
                        Engine.Frame();
                        break;
                    case "exit":
                        foreach (Component handler in Named<Component>(rest).GetComponents(typeof(IPointerExitHandler))) ((IPointerExitHandler)handler).OnPointerExit(new PointerEventData());
                        Engine.Frame();
                        break;
                    case "slider":
                        // The slider's name is everything before the last space, and its value is
                        // the last word: "slider Volume 0.8" sets Volume to 0.8.
                        Named<Slider>(rest.Substring(0, rest.LastIndexOf(' '))).value = Number(words[words.Length - 1]);
                        Engine.Frame();
                        break;
                    default:
                        throw new FormatException("unknown command");
                }
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("Error: cannot play '" + line + "': " + e.Message);
            }
        }

        private static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

        /// <summary>
        /// Key names match case-insensitively, so "space" gives KeyCode.Space.
        /// </summary>
        private static KeyCode Key(string word) => Enum.Parse<KeyCode>(word, true);

        private static void PutMouse(string[] words)
        {
            Camera camera = Camera.main ?? throw new ArgumentException("no camera");
            // The main camera converts the world coordinates x y into a screen position before the
            // mouse moves there.
            Engine.MoveMouse(camera.WorldToScreenPoint(new Vector3(Number(words[1]), Number(words[2]), 0f)));
        }

        /// <summary>The shown object of that name with a T on it.</summary>
        private static T Named<T>(string name)
        {
            GameObject go = GameObject.Find(name);
            T found = go == null ? default : go.GetComponent<T>();
            // Throws ArgumentException both when no object has that name and when the object lacks
            // a T.
            if (found == null) throw new ArgumentException("nothing shown named '" + name + "' has a " + typeof(T).Name);
            return found;
        }
    }
}
