// The example's scenes, built in code with the components of src/ wired as the scenes would wire
// them: the main menu, the instructions and the credits here, the game in GameScene.cs. Sprites
// and sounds are blank placeholders, named where the code relies on a name.
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// Maps each scene name to its builder; "SampleScene" builds the game. Boot calls this
        /// before SceneManager.LoadScene, so the name "MainMenu" is known by then.
        /// </summary>
        public static void Register()
        {
            Engine.RegisterScene("MainMenu", MainMenuScene);
            Engine.RegisterScene("Instructions", InstructionsScene);
            Engine.RegisterScene("Credits", CreditsScene);
            Engine.RegisterScene("SampleScene", GameScene);
        }

        private static void MainMenuScene()
        {
            MakeCamera();
            GameObject background = Make("Background");
            background.AddComponent<SpriteRenderer>().sprite = Blank("Background");
            background.AddComponent<ResizeSpriteBackground>();
            GameObject cell = Make("Spinning Cell");
            cell.AddComponent<SpriteRenderer>().sprite = Blank("RedCell");
            cell.AddComponent<SpinCell>().rotateSpeed = 45f;
            // GameChoice starts at volume 0.5, the same value the options slider is given below.
            Make("GameChoice").AddComponent<GameChoice>().volumeValue = 0.5f;
            GameObject music = Make("AudioMenu");
            music.AddComponent<AudioSource>().clip = Sound("menuMusic");
            music.AddComponent<AudioMenu>();
            GameObject effects = MakeAudio();

            GameObject canvas = MakeUI("Canvas");
            MainMenu menu = canvas.AddComponent<MainMenu>();
            menu.AudioMenu = music;
            menu.AudioEffects = effects;
            // Both popups start inactive, and their buttons are their children, so the buttons
            // appear only with them.
            menu.menuPopup = MakeUI("Play Popup", canvas, false);
            MakeButton("Vs AI", menu.menuPopup, menu.PlayVsAIGame);
            MakeButton("Vs Player", menu.menuPopup, menu.PlayVsPlayerGame);
            MakeButton("Back", menu.menuPopup, menu.GoBack);
            menu.optionsPopup = MakeUI("Options Popup", canvas, false);
            Options options = menu.optionsPopup.AddComponent<Options>();
            options.slider = MakeUI("Volume", menu.optionsPopup).AddComponent<Slider>();
            options.slider.value = 0.5f;
            MakeButton("Back", menu.optionsPopup, options.GoBack);
            // The five main buttons sit directly on the canvas, so they stay visible while the
            // popups are closed.
            MakeButton("Play", canvas, menu.PlayGame);
            MakeButton("Options", canvas, menu.Options);
            MakeButton("Instructions", canvas, menu.GoToInstructions1);
            MakeButton("Credits", canvas, menu.GoToCredits);
            MakeButton("Quit", canvas, menu.QuitGame);
        }

        /// <summary>
        /// The second screen and the item panel start inactive. The buttons that lead back from
        /// them are their children, so "Previous Screen" and "Close Items" show only with them.
        /// </summary>
        private static void InstructionsScene()
        {
            MakeCamera();
            MakeAudio();
            GameObject canvas = MakeUI("Canvas");
            InstructionScreenControl control = canvas.AddComponent<InstructionScreenControl>();
            control.screen2 = MakeUI("Screen 2", canvas, false);
            control.itemPanel = MakeUI("Item Panel", canvas, false);
            MakeButton("Next Screen", canvas, control.GoToInstructions2);
            MakeButton("Previous Screen", control.screen2, control.GoToInstructions1);
            MakeButton("Items", canvas, control.NextPanel);
            MakeButton("Close Items", control.itemPanel, control.PrevPanel);
            MakeButton("Main Menu", canvas, control.BackToMainMenu);
        }

        private static void CreditsScene()
        {
            MakeCamera();
            MakeAudio();
            GameObject canvas = MakeUI("Canvas");
            MakeUI("Credits Text", canvas).AddComponent<Text>().text = "Germs on a hex board: made by the game's team.";
            // Credits has just a back button, whose action comes from an InstructionScreenControl
            // added only for that method.
            MakeButton("Back", canvas, canvas.AddComponent<InstructionScreenControl>().BackToMainMenu);
        }

        /// <summary>
        /// Creates a named GameObject, parents it when a parent is given, then sets it active or
        /// not. A null parent leaves it at the scene root, and with active false, it and its
        /// children are inactive in the hierarchy.
        /// </summary>
        private static GameObject Make(string name, GameObject parent = null, bool active = true)
        {
            GameObject go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent.transform);
            go.SetActive(active);
            return go;
        }

        /// <summary>
        /// Works as Make, but creates the object with a RectTransform, as UI elements need.
        /// </summary>
        private static GameObject MakeUI(string name, GameObject parent = null, bool active = true)
        {
            GameObject go = new GameObject(name, typeof(RectTransform));
            if (parent != null) go.transform.SetParent(parent.transform);
            go.SetActive(active);
            return go;
        }

        /// <summary>
        /// Adds a Button on a new UI child of the parent and hooks the given action to its onClick.
        /// </summary>
        private static Button MakeButton(string name, GameObject parent, UnityAction onClick)
        {
            Button button = MakeUI(name, parent).AddComponent<Button>();
            button.onClick.AddListener(onClick);
            return button;
        }

        /// <summary>
        /// Tagged MainCamera so Camera.main finds it. Its z of -10 puts it in front of objects at z
        /// 0, so Camera.WorldToScreenPoint gives them a depth of 10.
        /// </summary>
        private static Camera MakeCamera()
        {
            GameObject go = Make("Main Camera");
            go.tag = "MainCamera";
            go.transform.position = new Vector3(0f, 0f, -10f);
            return go.AddComponent<Camera>();
        }

        /// <summary>The scene's Audio, with its three sources and the sounds named as the code plays them.</summary>
        private static GameObject MakeAudio()
        {
            GameObject go = Make("Audio");
            Audio audio = go.AddComponent<Audio>();
            // Three AudioSources share one object and are assigned in order to UI, effects and
            // movement.
            audio.uiSource = go.AddComponent<AudioSource>();
            audio.effectsSource = go.AddComponent<AudioSource>();
            audio.moveSource = go.AddComponent<AudioSource>();
            audio.moveSound = Sound("moveSound");
            audio.buttonPressedSound = Sound("buttonPressedSound");
            audio.soundEffects = new System.Collections.Generic.List<AudioClip>();
            // The six effect clips are added to the list in this fixed order.
            foreach (string name in new[] { "shootSound", "deselectCellSound", "deathSound", "selectCellSound", "equipSound", "hitSound" })
            {
                audio.soundEffects.Add(Sound(name));
            }
            return go;
        }

        /// <summary>
        /// A blank sprite that carries only a name.
        /// </summary>
        private static Sprite Blank(string name) => new Sprite { name = name };

        private static AudioClip Sound(string name) => new AudioClip { name = name };

        /// <summary>Sets a private [SerializeField] field, as the scene's inspector would.</summary>
        private static void Wire(object target, string field, object value) =>
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}
