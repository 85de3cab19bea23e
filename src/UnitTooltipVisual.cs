/*
 * Shows a unit's sprite, health and action points, or a grayed placeholder when inactive.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UnitTooltipVisual : MonoBehaviour
{
    public TextMeshProUGUI healthText;
    public TextMeshProUGUI actionPointText;
    public Image unitImage;

    public Sprite grayUnit;

    void Start()
    {

    }

    void Update()
    {

    }

    public void SetUnitTooltipActive(bool active)
    {
        if (active)
        {
            healthText.enabled = true;
            actionPointText.enabled = true;
            // Activating restores only the tint and the texts; the unit sprite comes back only
            // through SetUnitTooltipVisuals.
            unitImage.color = Color.white;
        }
        else
        {
            healthText.enabled = false;
            actionPointText.enabled = false;
            unitImage.sprite = grayUnit;
            unitImage.color = Color.gray;
        }
    }

    public void SetUnitTooltipVisuals(UnitSOAsset unitSOAsset, PlayerSOAsset playerSOAsset, int remainingActionPoints, int remainingHealth)
    {
        unitImage.sprite = playerSOAsset.unitSprite;
        // With 3 of 5 health and 2 AP, this shows "HP: 3/5" and "AP: 2".
        healthText.text = "HP: " + remainingHealth + "/" + unitSOAsset.healthPoints;
        actionPointText.text = "AP: " + remainingActionPoints.ToString();
    }
}
