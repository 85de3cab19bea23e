/*
 * Fills a weapon info panel from a weapon asset: name, sprite, type, description, damage, and
 * remaining over maximum health. Start blanks and hides everything through ResetDescription.
 * SetDescription only switches elements on, so ResetDescription is what hides elements that a
 * previously shown weapon turned on.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class WeaponDescriptionVisual : MonoBehaviour
{
    
    public TextMeshProUGUI nameText;
    public Image weaponImage;
    public TextMeshProUGUI typeText;
    public TextMeshProUGUI descriptionText;
    public TextMeshProUGUI damageText;
    public TextMeshProUGUI healthText;
    public Image damageImage;
    public Image healthImage;
    

    void Start()
    {
        ResetDescription();
    }

    void Update()
    {
        
    }

    public void SetDescription(WeaponSOAsset soAsset, int remainingHealth)
    {
        // With no asset, only the description text changes; every other element keeps the state it
        // had.
        if (soAsset == null)
        {
            descriptionText.text = "No weapon equipped";
            return;
        }
        
        weaponImage.enabled = true;
        nameText.enabled = true;
        typeText.enabled = true;
        weaponImage.sprite = soAsset.weaponSprite;
        nameText.text = soAsset.name;
        typeText.text = soAsset.weaponType.ToString();
        descriptionText.text = soAsset.description;
        damageText.text = soAsset.damage.ToString();
        // Shown as remaining over maximum, so 3 health left out of 5 reads "3/5".
        healthText.text = remainingHealth + "/" + soAsset.health;

        // The damage and health rows are switched on only when their asset value is non-zero; a
        // zero leaves the row in its earlier state rather than hiding it.
        if (soAsset.damage != 0)
        {
            damageText.enabled = true;
            damageImage.enabled = true;
        }
        if (soAsset.health != 0)
        {
            healthText.enabled = true;
            healthImage.enabled = true;
        }

        // Projectile weapons with a projectile asset show the projectile's damage instead of their
        // own, and the damage row appears even when the weapon's own damage is 0.
        if (soAsset.weaponType == WeaponType.Projectile && soAsset.projectileSOAsset != null)
        {
            damageText.enabled = true;
            damageImage.enabled = true;
            damageText.text = soAsset.projectileSOAsset.damage.ToString();
        }
        

    }

    public void ResetDescription()
    { 
        weaponImage.sprite = null; 
        nameText.text = ""; 
        typeText.text = ""; 
        // Blank texts plus this prompt form the resting state shown before any weapon is
        // described.
        descriptionText.text = "Select a unit to inspect its weapons"; 
        damageText.text = "";  
        healthText.text = ""; 
        weaponImage.enabled = false;
        nameText.enabled = false;
        typeText.enabled = false;
        damageText.enabled = false;
        healthText.enabled = false;
        damageImage.enabled = false;
        healthImage.enabled = false;

    }
    
}
