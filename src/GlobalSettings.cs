/*
 * Holds inspector-set tuning values and shared scene references, and turns some of them into
 * lookup tables at startup. Awake first builds the hex direction tables from portsPerUnit, then
 * pairs the six weapon assets with their floats for a WeaponFactory. Only after both steps does it
 * publish itself through the static instance. Other code reads these fields through that instance,
 * and CanControlThisPlayer combines a player's local flag with TurnManager's current turn.
 */
using System.Collections.Generic;
using Assets.Scripts.Logic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// GlobalSettings is a singleton that has settings that are all variables
/// that don't belong to one specific script. This mainly has movement speeds
/// that may or may not be shared across multiple game objects
/// </summary>
public class GlobalSettings : MonoBehaviour
{
    [Header("Camera")]
    public float ZoomSpeed;
    public float PanSpeed;
    public float CameraPanBoundary; 
    [Header("Table Tiles")]
    public int tableWidth;
    public int tableHeight;
    public bool DebugMode;
    public int numGermsPerSide;
    public int numItemsPerGerm;
    public GameObject tilePrefab;
    public float xOffset = 1.732f;
    public float yOffset = 1.5f;
    public TableVisual tableVisual;
    public TableLogic tableLogic;

    [Header("Players")]
    [SerializeField]
    public PlayerSOAsset[] playerSOAssets;

    [Header("Units")] 
    public UnitSOAsset unitSOAsset;
    public GameObject portPrefab;
    public int portsPerUnit;
    [HideInInspector]
    public Direction[] indexToTileNeighborDirection;
    [HideInInspector]
    public Dictionary<Direction, Direction> directionToOppositeDirection;

    [Header("Weapons")]
    public WeaponSOAsset spikeWeapon;
    public float spikeWeaponProbability;
    public WeaponSOAsset sporeLobberWeapon;
    public float sporeLobberWeaponProbability;
    public WeaponSOAsset rocketWeapon;
    public float rocketWeaponProbability;
    public WeaponSOAsset ShieldWeapon;
    public float shieldWeaponProbability;
    public WeaponSOAsset FlagellumWeapon;
    public float flagellumWeaponProbability;
    public WeaponSOAsset sporeCannonWeapon;
    public float sporeCannoProbability;
    private Dictionary<WeaponSOAsset, float> weaponWeightPairs;
    public WeaponFactory weaponFactory;

    [Header("Miscellaneous")]
    public GameObject targetClickVisual;
    public GameObject deathParticlesGO;
    public GameObject projectileParticlesGO;
    public GameObject rocketParticlesGO;
    public ToolTipBoxBehavior toolTipBox;
    
    [Header("Test")]
    public CoroutineHandler coroutineHandler;

    /* Will shrink the game every NumberOfTurnsBetweenShrinking turns
     after NumberOfTurnsBeforeShrinking turns have passed*/
    [Header("End Game Map Shrinking")]
    public int NumberOfTurnsBeforeShrinking;
    public int NumberOfTurnsBetweenShrinking;

    /// <summary>
    /// Assigned as the last step of Awake, so it stays null while the two initializers run; a later
    /// Awake on another component overwrites it.
    /// </summary>
    public static GlobalSettings instance;

    private void Awake()
    {
        // The direction tables are built before the weapon factory; neither step reads instance.
        InitializeGlobalSettings();
        InitializeWeaponFactory();
        instance = this;
    }

    /// <summary>
    /// True only when the player is controlled on this machine and TurnManager reports it as the
    /// player whose turn it is.
    /// </summary>
    public bool CanControlThisPlayer(PlayerLogic playerLogic)
    {
        return playerLogic.GetIsMyPlayer() && playerLogic == TurnManager.instance.GetWhoseTurn();
    }

    /// <summary>
    /// Initialize weapon factory
    /// </summary>
    private void InitializeWeaponFactory()
    {
        // Dictionary.Add throws on a repeated or null key, so the six weapon asset fields must all
        // be set and must be distinct assets. Each float is stored unchanged beside its asset and
        // passed to WeaponFactory.
        weaponWeightPairs = new Dictionary<WeaponSOAsset, float>();
        weaponWeightPairs.Add(spikeWeapon, spikeWeaponProbability);
        weaponWeightPairs.Add(sporeLobberWeapon, sporeLobberWeaponProbability);
        weaponWeightPairs.Add(rocketWeapon, rocketWeaponProbability);
        weaponWeightPairs.Add(ShieldWeapon, shieldWeaponProbability);
        weaponWeightPairs.Add(FlagellumWeapon, flagellumWeaponProbability);
        weaponWeightPairs.Add(sporeCannonWeapon, sporeCannoProbability);
        weaponFactory = new WeaponFactory(weaponWeightPairs);
    }

    /// <summary>
    /// Initialize Unit Defaults
    /// </summary>
    private void InitializeGlobalSettings()
    {
        // Init Constants
        indexToTileNeighborDirection = new Direction[portsPerUnit];
        // Maps each direction to the one facing it across the hex, for example UpperRight to
        // LowerLeft.
        directionToOppositeDirection = new Dictionary<Direction, Direction>();
        for (int i = 0; i < portsPerUnit; i++)
        {
            // Checked inside the loop, so a value other than 6 logs and returns on the first pass.
            // That leaves the array filled with default values and the map empty, without even the
            // Null entry. A value of 0 skips the loop, so only Null maps to Null.
            if (portsPerUnit != 6)
            {
                Debug.LogError("Ports Per Unit is not 6. Cannot Initialize Global Settings.");
                return;
            }
            Direction adjacentDirection = Direction.Null;
          
            // Indices run clockwise from UpperRight: 0 UpperRight, 1 Right, 2 LowerRight, 3
            // LowerLeft, 4 Left, 5 UpperLeft. Each case also records its opposite, which is the
            // entry three indices away, for example 1 Right and 4 Left.
            switch (i)
            {
                case 0:
                    adjacentDirection = Direction.UpperRight;
                    directionToOppositeDirection.Add(Direction.UpperRight, Direction.LowerLeft);
                    break;
                case 1:
                    adjacentDirection = Direction.Right;
                    directionToOppositeDirection.Add(Direction.Right, Direction.Left);
                    break;
                case 2:
                    adjacentDirection = Direction.LowerRight;
                    directionToOppositeDirection.Add(Direction.LowerRight, Direction.UpperLeft);
                    break;
                case 3:
                    adjacentDirection = Direction.LowerLeft;
                    directionToOppositeDirection.Add(Direction.LowerLeft, Direction.UpperRight);
                    break;
                case 4:
                    adjacentDirection = Direction.Left;
                    directionToOppositeDirection.Add(Direction.Left, Direction.Right);
                    break;
                case 5:
                    adjacentDirection = Direction.UpperLeft;
                    directionToOppositeDirection.Add(Direction.UpperLeft, Direction.LowerRight);
                    break;
            }
            this.indexToTileNeighborDirection[i] = adjacentDirection;
        }
        
        // Null maps to itself, so asking for the opposite of Direction.Null finds an entry instead
        // of throwing KeyNotFoundException.
        directionToOppositeDirection.Add(Direction.Null, Direction.Null);
    }
}
