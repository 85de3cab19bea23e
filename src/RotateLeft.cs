/*
 * When clicked, asks the current-turn player to rotate, passing false.
 */
using UnityEngine;

public class RotateLeft : MonoBehaviour
{
    void OnMouseDown()
    {
        TurnManager.instance.GetWhoseTurn().RotateUnitLogic(false);
        Debug.Log("The unit rotated to the left");
    }
}
