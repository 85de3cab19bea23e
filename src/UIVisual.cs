/*
 * Holds the unit-control UI: rotate, attack and move buttons, the unit tooltip and a ring of
 * weapon tooltips. Start disables the buttons, lays the weapon tooltips out around their container
 * and hides all tooltips. ActivateUIElements and DisableUIElements toggle the buttons and the
 * tooltips together. The rotate and attack handlers play a click sound and then forward to the
 * current turn's player.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIVisual : MonoBehaviour
{
    /// <summary>
    /// Filled in Start in child order, so before Start runs, SetTooltipActive affects only the unit
    /// tooltip.
    /// </summary>
    private List<WeaponTooltipVisual> weaponToolTips = new List<WeaponTooltipVisual>();

    public static UIVisual instance;

    public Button clockwiseRotateButton;
    public Button counterClockwiseRotateButton;
    public Button attackButton;
    public Button moveButton;
    public UnitTooltipVisual unitTooltipVisual;

    public GameObject weaponTooltipsContainer;

    void Awake()
    {
        // Set in Awake so the instance is ready by the time other components' Start methods run.
        instance = this;
    }

    void Start()
    {
        SetUnitInteractionButtonsActive(false);

        for (int i = 0; i < weaponTooltipsContainer.transform.childCount; i++)
        {
            GameObject go = weaponTooltipsContainer.transform.GetChild(i).gameObject;
            RectTransform rect = go.GetComponent<RectTransform>();
            // Each child is lifted 155 units above the container, then swung around it by -30 -
            // 60·i degrees: child 0 lands at -30, child 1 at -90 and child 2 at -150, so six
            // children complete a circle.
            rect.position += new Vector3(0, 155, 0);

            rect.RotateAround(weaponTooltipsContainer.transform.position, Vector3.forward, -30 + (-60 * i));

            // RotateAround also tilts the element, so its rotation is reset to keep it upright.
            rect.rotation = Quaternion.identity;
            weaponToolTips.Add(go.GetComponent<WeaponTooltipVisual>());
        }

        // Runs after the list is filled, so the weapon tooltips are hidden as well.
        SetTooltipActive(false);
    }

    public void ActivateUIElements()
    {
        SetUnitInteractionButtonsActive(true);
        SetTooltipActive(true);
    }

    public void DisableUIElements()
    {
        SetUnitInteractionButtonsActive(false);
        SetTooltipActive(false);
    }

    public void RotateLeft()
    {
        Audio.instance.UIButtonSoundPlay();
        TurnManager.instance.GetWhoseTurn().RotateUnitLogic(false);
        Debug.Log("The unit rotated to the left");
    }

    public void RotateRight()
    {
        Audio.instance.UIButtonSoundPlay();
        TurnManager.instance.GetWhoseTurn().RotateUnitLogic(true);
        Debug.Log("The unit rotated to the right");
    }

    public void Attack()
    {
        Audio.instance.UIButtonSoundPlay();
        // Ignored when the current player has no selected unit or is not played here.
        if (TurnManager.instance.GetWhoseTurn().GetSelectedUnit() != null && GlobalSettings.instance.CanControlThisPlayer(TurnManager.instance.GetWhoseTurn()))
        {
            TurnManager.instance.GetWhoseTurn().GetSelectedUnit().AttackLogic();
        }
    }

    public void PopulateWeaponTooltip(int index, WeaponSOAsset soAsset, int remainingHealth)
    {
        // The index is a child index of the container, the same order used when the ring was laid
        // out.
        weaponTooltipsContainer.transform.GetChild(index).gameObject.GetComponent<WeaponTooltipVisual>().SetWeaponTooltipVisuals(soAsset, remainingHealth);
    }

    public void ResetWeaponTooltip(int index)
    {
        weaponTooltipsContainer.transform.GetChild(index).gameObject.GetComponent<WeaponTooltipVisual>().ResetWeaponTooltipVisual();
    }

    //Used to enable and disable the buttons that allow for user interaction with the unit
    public void SetUnitInteractionButtonsActive(bool active)
    {
        clockwiseRotateButton.interactable = active;
        counterClockwiseRotateButton.interactable = active;
        attackButton.interactable = active;
        moveButton.interactable = active;
    }

    public void SetUnitTooltipVisuals(UnitSOAsset unitSOAsset, PlayerSOAsset playerSOAsset, int remainingActionPoints, int remainingHealth)
    {
        unitTooltipVisual.SetUnitTooltipVisuals(unitSOAsset, playerSOAsset, remainingActionPoints, remainingHealth);
    }

    public void SetTooltipActive(bool active)
    {
        unitTooltipVisual.SetUnitTooltipActive(active);
        foreach (WeaponTooltipVisual weaponTooltipVisual in this.weaponToolTips)
        {
            weaponTooltipVisual.SetWeaponTooltipActive(active);
        }
    }
}
