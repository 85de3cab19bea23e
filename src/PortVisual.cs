using System.Collections.Generic;
using UnityEngine;
using System.Linq.Expressions;

public class PortVisual : MonoBehaviour
{
    //dictionaries for easy access
    public static Dictionary<int, GameObject> portGameObjectsByID = new Dictionary<int, GameObject>();

    [SerializeField]
    private SpriteRenderer spriteRenderer;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SetPortVisible(bool visible)
    {
        // Only the sprite is hidden or shown; the object and its other components stay active.
        spriteRenderer.enabled = visible;
    }
}
