/*
 * Handles keyboard and mouse each frame for the player whose turn it is. A tracked key press is
 * remembered in lastPressedUIKey: M turns move mode on and shows the move range, while any other
 * tracked key or a left click turns it off and clears the range. D and A rotate, S attacks, right
 * click deselects, and the tile under the cursor drives tooltips, selection and movement through
 * MouseOverTile.
 */
using Assets.Scripts.Logic;
using UnityEngine;

public class UserInputManager : MonoBehaviour
{
    public Camera mainCamera;
    public KeyCode lastPressedUIKey;
    public KeyCode[] inputKeys;
    [SerializeField] bool moveMode = false;


    public void Start()
    {
        // Overwrites any keys set in the inspector; B and Space only serve to leave move mode.
        inputKeys = new KeyCode[] { KeyCode.A, KeyCode.D, KeyCode.M, KeyCode.B, KeyCode.Space };
    }

    void Update()
    {
        UpdateLastPressedKey();

        if(lastPressedUIKey == KeyCode.M)
        {
            // moveMode makes showing and clearing the range happen once per change, not every
            // frame.
            if (moveMode == false)
            {
                moveMode = true;
                TurnManager.instance.GetWhoseTurn().tryShowMoveRange();
            }
        }
        else
        {
            if (moveMode == true)
            {
                moveMode = false;
                TurnManager.instance.GetWhoseTurn().tryClearMoveRange();
            }
        }


        if (Input.GetKeyDown(KeyCode.D))
        {
            TurnManager.instance.GetWhoseTurn().RotateUnitLogic(true);
        }

        if (Input.GetKeyDown(KeyCode.A))
        {
            TurnManager.instance.GetWhoseTurn().RotateUnitLogic(false);
        }

        if (Input.GetKeyDown(KeyCode.S) && GlobalSettings.instance.CanControlThisPlayer(TurnManager.instance.GetWhoseTurn()))
        {
            if(TurnManager.instance.GetWhoseTurn().GetSelectedUnit() != null)
            TurnManager.instance.GetWhoseTurn().GetSelectedUnit().AttackLogic();
        }

        // A zero-direction 2D raycast returns the collider at the cursor's world point; only
        // objects with an IDHolder whose ID belongs to a tile are handled.
        RaycastHit2D rayHit = Physics2D.Raycast(mainCamera.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

        if (rayHit.collider != null)
        {
            IDHolder iDHolder = rayHit.collider.transform.gameObject.GetComponent<IDHolder>();
            if (iDHolder != null)
            {
                if (TileLogic.tileLogicsByID.TryGetValue(iDHolder.uniqueID, out var tileLogic))
                {
                    MouseOverTile(tileLogic);
                }
            }

        }

        if (Input.GetMouseButtonDown(1))
        {
            if(GlobalSettings.instance.CanControlThisPlayer(TurnManager.instance.GetWhoseTurn()))
            TurnManager.instance.GetWhoseTurn().DeselectUnitLogic(true);
        }

        // The reset comes after MouseOverTile in the same frame, so a left click on a tile still
        // sees M and can move the unit.
        if(Input.GetMouseButtonDown(0))
        {
            lastPressedUIKey = KeyCode.None;
        }
    }

    private void UpdateLastPressedKey()
    {
        foreach (var key in inputKeys)
        {
            if (Input.GetKeyDown(key))
            {
                lastPressedUIKey = key;
            }
        }
    }

    private void MouseOverTile(TileLogic tileLogic)
    {
        GlobalSettings.instance.toolTipBox.UpdateText(tileLogic.GetToolTip());
        PlayerLogic whoseTurn = TurnManager.instance.GetWhoseTurn();

        UnitLogic unitLogic = null;

        if (tileLogic.tileOccupier != null && tileLogic.tileOccupier.GetType().Equals(typeof(UnitLogic)))
        {
            unitLogic = (UnitLogic)tileLogic.tileOccupier;
        }

        if (GlobalSettings.instance.CanControlThisPlayer(whoseTurn))
        {          

            // In move mode a left click moves the selected unit to this tile, and it ends move
            // mode even when no unit is selected.
            if (Input.GetMouseButtonDown(0) && lastPressedUIKey == KeyCode.M)
            {
                if(whoseTurn.GetSelectedUnit() != null)
                {
                    whoseTurn.MoveUnitLogic(tileLogic);
                }
                lastPressedUIKey = KeyCode.None;
                return;
            }
            
            if (Input.GetMouseButtonDown(0) && unitLogic != null && unitLogic.playerLogic == whoseTurn)
            {
                whoseTurn.SelectUnitLogic(unitLogic);
                return;
            }                                        

            // Clicking an enemy unit passes the enemy's tile to MoveUnitLogic.
            if (Input.GetMouseButtonDown(0) && unitLogic != null && unitLogic.playerLogic != whoseTurn)
            {
                whoseTurn.MoveUnitLogic(unitLogic.tileLogic);
            }
        }
    }

 
    /// <summary>
    /// Same effect as pressing M, plus the click sound.
    /// </summary>
    public void MoveButtonPressed()
    {
        Audio.instance.UIButtonSoundPlay();
        lastPressedUIKey = KeyCode.M;
    }
}
