/*
 * Holds a static ID-to-GameObject map for weapons and copies a weapon asset's sprite onto its
 * SpriteRenderer.
 */
using UnityEngine;
using System.Collections.Generic;

public class WeaponVisual : MonoBehaviour {
    public static Dictionary<int, GameObject> weaponGameObjectsByID = new Dictionary<int, GameObject>();

    public SpriteRenderer spriteRenderer;
    private void Start() {
    }

    private void Update() {
    }

    public void InsertSOAssetInfo(WeaponSOAsset weaponSOAsset) {
        spriteRenderer.sprite = weaponSOAsset.weaponSprite;
    }
}
