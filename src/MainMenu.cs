/*
 * Menu and in-game pause controls: buttons play the click sound, open popups, record the chosen
 * game type in GameChoice and load scenes. Each frame the GameChoice volume is copied onto the
 * effects sources and the menu music. Returning to the main menu first runs ClearGame, which stops
 * tweens and queued commands, destroys tagged objects and empties the static registries.
 */
using Assets.Scripts.Logic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public GameObject menuPopup, optionsPopup;
 
    public GameObject AudioMenu;
    public GameObject AudioEffects;
    
    private string sceneName;
    private Component[] audioSourceArray;
    private AudioSource audioMenuMusic;


 
    // Start is called before the first frame update
    void Start()
    {

        Scene scene = SceneManager.GetActiveScene();
        sceneName = scene.name;
        // All AudioSources on AudioEffects are cached once here; sources added later are not
        // volume-controlled by Update.
        audioSourceArray = AudioEffects.GetComponents(typeof(AudioSource));

        // audioMenuMusic stays null when AudioMenu is missing at Start.
        if(this.AudioMenu != null)
        audioMenuMusic = this.AudioMenu.GetComponent<AudioSource>();

    }

    // Update is called once per frame
    void Update()
    {


        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape only opens the popup inside SampleScene; in other scenes it does nothing.
            if (sceneName == "SampleScene")
            {
                menuPopup.SetActive(true);
            }

        }

        foreach(AudioSource audios in audioSourceArray)
        {
            // Without a GameChoice instance the effects fall back to half volume, 0.5.
            if(GameChoice.instance != null)
            audios.volume = GameChoice.instance.volumeValue;
            else
            {
                audios.volume = 0.5f;
            }

        }

        if (this.AudioMenu != null && this.AudioMenu.activeInHierarchy)
        audioMenuMusic.volume = GameChoice.instance.volumeValue;


    }

    public void PlayGame()
    {
        Audio.instance.UIButtonSoundPlay();
        menuPopup.SetActive(true);
    }

    public void Options()
    {
        Audio.instance.UIButtonSoundPlay();
        optionsPopup.SetActive(true);
    }

    public void PlayVsAIGame()
    {
        Audio.instance.UIButtonSoundPlay();
        // The type is set before the load; GameChoice persists across it, and PlayerSOAsset reads
        // gameType to pick the red player's turn maker.
        GameChoice.instance.gameType = GameChoice.GameType.AI;

        SceneManager.LoadScene("SampleScene");
    }

    public void PlayVsPlayerGame()
    {
        Audio.instance.UIButtonSoundPlay();
        GameChoice.instance.gameType = GameChoice.GameType.PvP;

        SceneManager.LoadScene("SampleScene");
    }

    public void GoBack()
    {
        Audio.instance.UIButtonSoundPlay();
        menuPopup.SetActive(false);
    }

    public void GoToInstructions1()
    {
        Audio.instance.UIButtonSoundPlay();
        SceneManager.LoadScene("Instructions");
    }

    public void GoToCredits()
    {
        Audio.instance.UIButtonSoundPlay();
        SceneManager.LoadScene("Credits");
    }

    public void BackToMainMenu()
    {
        Audio.instance.UIButtonSoundPlay();
        // ClearGame runs before the load because the static registries and the command queue
        // outlive the scene change.
        this.ClearGame();
        SceneManager.LoadScene("MainMenu");

    }

    public void QuitGame()
    {
        Audio.instance.UIButtonSoundPlay();
        Application.Quit();
    }

    public void ClearGame()
    {

        // Every running tween is killed first, so none animates an object destroyed below.
        DOTween.KillAll();

        // Pending commands are dropped before CommandExecutionComplete is called, so it finds an
        // empty queue.
        Command.CommandQueue.Clear();
        Command.CommandExecutionComplete();


    //Needed to get rid of cast errors!
    GameObject[] tiles = GameObject.FindGameObjectsWithTag("Tile");
        foreach (GameObject asset in tiles)
        {
            Destroy(asset);
        }

    GameObject[] units = GameObject.FindGameObjectsWithTag("Unit");
        foreach (GameObject asset in units)
        {
            Destroy(asset);
        }

    GameObject[] items = GameObject.FindGameObjectsWithTag("Item");
        foreach (GameObject asset in items)
        {
            Destroy(asset);
        }

    GameObject[] projectiles = GameObject.FindGameObjectsWithTag("Projectile");
        foreach (GameObject asset in projectiles)
        {
            Destroy(asset);
        }
    
    // Visual and logic registries are static dictionaries and persist across scene loads; emptying
    // them keeps the next match from seeing stale entries.
    UnitVisual.unitGameObjectsByID.Clear();
    WeaponVisual.weaponGameObjectsByID.Clear();
    TileVisual.tileGameObjectsByID.Clear();
    PortVisual.portGameObjectsByID.Clear();
    ItemVisual.itemGameObjectsByID.Clear();
    ProjectileVisual.projectileGameObjectByID.Clear();
    
    UnitLogic.unitLogicsByID.Clear();
    PlayerLogic.playerLogicsByID.Clear();
    WeaponLogic.weaponLogicsByID.Clear();
    TileLogic.tileLogicsByID.Clear();
    PortLogic.portLogicsByID.Clear();
    ItemLogic.itemLogicsByID.Clear();
    ProjectileLogic.ProjectileLogicsByID.Clear();

    // Runs after every registry is emptied, so IDs that IDFactory issues afterwards meet no old
    // keys in those dictionaries.
    IDFactory.ResetIDs();
    IDHolder.ClearIDHoldersList();       

    Debug.Log("Game refreshed");

    }
}
