using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Holds references to the input manager and the move button.
/// </summary>
public class MoveButtonBehavior : MonoBehaviour
{
    public UserInputManager userInputManager;
    public Button button;

    void Start()
    {}

    // Update is called once per frame
    void Update()
    {
    }
}
