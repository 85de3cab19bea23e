/*
 * Persistent singleton holding settings chosen in menus (volume, game type, pause flag); later
 * copies destroy themselves so the first one survives scene loads.
 */
using UnityEngine;

public class GameChoice : MonoBehaviour
{
    public static GameChoice instance;

    public float volumeValue;
    public GameType gameType;
    public bool pause;

    public enum GameType
    {
        PvP,
        AI,
        Multiplayer
    }

    private void Awake()
    {

        DontDestroyOnLoad(this);

        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
