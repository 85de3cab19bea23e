using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows a weapon item's sprite; the static map links item IDs to their game objects.
/// </summary>
public class ItemVisual : MonoBehaviour
{
    public static Dictionary<int, GameObject> itemGameObjectsByID = new Dictionary<int, GameObject>();
    public SpriteRenderer spriteRenderer;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    /// <summary>
    /// Inserts the new destructible weapon info into the item game object
    /// MUST be called immediately after instantiating gameobject
    /// </summary>
    /// <param name="weaponSOAsset"></param>
    public void InsertSOAssetInfo(WeaponSOAsset weaponSOAsset)
    {
        // Until this runs, the prefab's default sprite is shown.
        spriteRenderer.sprite = weaponSOAsset.itemSprite;
    }
}
