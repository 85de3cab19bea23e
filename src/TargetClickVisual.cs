using UnityEngine;

public class TargetClickVisual : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void DestroyTarget(float duration)
    {
        // The marker stays visible for duration seconds and is then destroyed.
        Destroy(gameObject, duration);
    }
}
