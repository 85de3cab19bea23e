/*
 * Drives a UI slot for one weapon. SetWeaponTooltipVisuals stores the asset and remaining health
 * and shows the weapon's sprite, and ResetWeaponTooltipVisual clears them. Pointer enter and exit
 * swap the background sprite and fill or clear the description panel with the stored values.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.EventSystems;

public class WeaponTooltipVisual : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler {

    public Sprite backgroundDefaultSprite;
    public Sprite backgroungMouseOverSprite;
    public Image backgroundImage;
    public Image weaponImage;
    public TextMeshProUGUI healthText;
    public WeaponDescriptionVisual weaponDescriptionPanelVisual;
    private int remainingHealth;

    private WeaponSOAsset soAsset;
    // Start is called before the first frame update
    void Start() {
        // Hides the weapon image until a weapon is set.
        weaponImage.enabled = false;
    }

    // Update is called once per frame
    void Update() {
        
    }

    /// <summary>
    /// Active slots show a white background tint, inactive ones gray.
    /// </summary>
    public void SetWeaponTooltipActive(bool active) {
        if (active) {
            backgroundImage.color = Color.white;
        } else {
            backgroundImage.color = Color.gray;
        }
    }

    
    public void SetWeaponTooltipVisuals(WeaponSOAsset soAsset, int remainingHealth) {
        this.remainingHealth = remainingHealth;
        this.soAsset = soAsset;

        weaponImage.enabled = true;
        weaponImage.sprite = soAsset.weaponSprite;
        // Only defensive weapons show health, as remaining over the asset's maximum, e.g. HP: 3/5;
        // other types leave the text unchanged.
        if (soAsset.weaponType == WeaponType.Defensive) {
            healthText.text = "HP: " + remainingHealth + "/" + soAsset.health;
        }

    }


    public void ResetWeaponTooltipVisual() {
        remainingHealth = 0;
        soAsset = null;
        weaponImage.enabled = false;
        healthText.text = "";
    }

    public void OnPointerEnter(PointerEventData eventData) {
        backgroundImage.sprite = backgroungMouseOverSprite;
        weaponDescriptionPanelVisual.SetDescription(soAsset, remainingHealth);
    }

    public void OnPointerExit(PointerEventData eventData) {
        backgroundImage.sprite = backgroundDefaultSprite;
        weaponDescriptionPanelVisual.ResetDescription();
    }

}
