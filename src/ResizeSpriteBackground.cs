/*
 * Every frame this stretches the object's sprite so it exactly fills the orthographic main
 * camera's view, scaling width and height separately.
 */
using UnityEngine;

public class ResizeSpriteBackground : MonoBehaviour
{   

    // Update is called once per frame
    void Update()
    {
        // this script is meant for attachment to backgrounds!
        var sr = GetComponent<SpriteRenderer>();

        if (sr == null) return;

        transform.localScale = new Vector3(1, 1, 1);

        var width = sr.sprite.bounds.size.x;
        var height = sr.sprite.bounds.size.y;

        var worldScreenHeight= Camera.main.orthographicSize * 2.0f;
        // E.g. orthographicSize 5 gives height 10; at 1920x1080 the width is 10/1080*1920 ≈ 17.78,
        // so an 8.89-wide sprite gets scale x 2.
        var worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;

        var scale = transform.localScale;
        scale.x = worldScreenWidth / width;
        transform.localScale = scale;

        var scaleHeight = transform.localScale;
        scaleHeight.y = worldScreenHeight / height;
        transform.localScale = scaleHeight;

    }
}
