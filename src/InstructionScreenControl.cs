/*
 * Instruction-scene buttons: each one plays the click sound, then shows or hides the second screen
 * or the item panel, or loads the main menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InstructionScreenControl : MonoBehaviour
{
    public GameObject itemPanel;
    public GameObject screen2;

    private void Start()
    {
       
    }

    public void GoToInstructions1()
    {
        Audio.instance.UIButtonSoundPlay();
        screen2.SetActive(false);
    }

    public void GoToInstructions2()
    {
        Audio.instance.UIButtonSoundPlay();
        screen2.SetActive(true);
    }

    public void BackToMainMenu()
    {
        Audio.instance.UIButtonSoundPlay();
        SceneManager.LoadScene("MainMenu");
    }

    public void NextPanel()
    {
        Audio.instance.UIButtonSoundPlay();
        // NextPanel and PrevPanel only set itemPanel's active state, so repeated presses leave it
        // unchanged.
        itemPanel.SetActive(true);
    }

    public void PrevPanel()
    {
        Audio.instance.UIButtonSoundPlay();
        itemPanel.SetActive(false);
    }
}
