/*
 * When clicked, asks the current-turn player to rotate, passing true.
 */
using UnityEngine;

public class RotateRight : MonoBehaviour
{
    void OnMouseDown()
    {
        TurnManager.instance.GetWhoseTurn().RotateUnitLogic(true);
        Debug.Log("The unit rotated to the right");
    }
}
