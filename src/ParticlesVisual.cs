using UnityEngine;

public class ParticlesVisual : MonoBehaviour
{
    public ParticleSystem particles;
    // Start is called before the first frame update
    void Start()
    {
        // Waits for emission plus particle lifetime, e.g. 2 s + 1 s = 3 s, so the last particles
        // are not cut off.
        float destructionDelay = particles.duration + particles.startLifetime;
        Destroy(this.gameObject, destructionDelay);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
