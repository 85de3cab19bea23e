using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Contains the visuals for tiles which make up the future GameLayer
/// These Visuals include:
/// - Highlighting of tiles showing where a UnitLogic can move for the current turn
/// </summary>
public class TileVisual : MonoBehaviour
{
    /// <summary>
    /// Public, but it is overwritten in Start with the renderer's starting colour.
    /// </summary>
    public Color originalColor;

    //editor references
    private SpriteRenderer thisSpriteRenderer;
    public Sprite defaultSprite, mouseOverSprite;

    //colors
    private Color selectedColor = new Color(0, 215 / 255f, 241 / 255f);
    private Color enemyOccupiedColor = new Color(255, 0, 0);
    private Color playerOccupiedColor = new Color(0, 255, 0);

    //dictionaries for easy acesses
    public static Dictionary<int, GameObject> tileGameObjectsByID = new Dictionary<int, GameObject>();


    void Start()
    {
        // Start caches the renderer and its starting colour, which revertColor later restores.
        thisSpriteRenderer = GetComponent<SpriteRenderer>();
        originalColor = thisSpriteRenderer.color;
    }

    void Update()
    {

    }



    //-------EventhListeners---------//
    public void OnMouseOver()
    {
    }

    public void OnMouseExit()
    {
    }


    //  0 - selected
    //  1 - enemyOccupiedColor
    //  2 - playerOccupiedColor
    public void updateColor(int occupied)
    {
        // Any code other than 0, 1 or 2 leaves the colour unchanged.
        switch (occupied)
        {
            case 0:
                thisSpriteRenderer.color = selectedColor;
                break;
            case 1:
                thisSpriteRenderer.color = enemyOccupiedColor;
                break;
            case 2:
                thisSpriteRenderer.color = playerOccupiedColor;
                break;
        }
            
    }

    public void revertColor()
    {
        thisSpriteRenderer.color = originalColor;
    }

    public bool isOriginalColor()
    {
        // True while no highlight is applied; any other tint counts as changed.
        if(GetComponent<SpriteRenderer>().color == originalColor)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

}
