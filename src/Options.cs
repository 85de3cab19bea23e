using UnityEngine;
using UnityEngine.UI;

public class Options : MonoBehaviour
{

    public Slider slider;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Copies the slider into GameChoice every frame; MainMenu applies it to the audio sources.
        GameChoice.instance.volumeValue = slider.value;

    }

    public void GoBack()
    {
        Audio.instance.UIButtonSoundPlay();
        gameObject.SetActive(false);
    }
}
