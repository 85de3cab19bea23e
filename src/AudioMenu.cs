/*
 * Keeps one menu-music object alive across scene loads and turns its AudioSource off while
 * SampleScene is active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AudioMenu : MonoBehaviour
{
    public static AudioMenu instance;

    void Awake()
        
    {

        DontDestroyOnLoad(this);
        // A copy created by reloading a scene finds instance already set and destroys itself, so
        // only the first one survives.
        if (instance == null)
        {
        instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
        
    }




    // Update is called once per frame
    void Update()
    {
        AudioSource audioSource = gameObject.GetComponent<AudioSource>();
        if (SceneManager.GetActiveScene().name == "SampleScene")
        {
            audioSource.enabled = false;
        }
        else
        {
            audioSource.enabled = true;
       }

    }
}
