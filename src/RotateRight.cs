using UnityEngine;

public class RotateRight : MonoBehaviour
{
    void OnMouseDown()
    {
        // Clockwise rotation; true is passed as the clockwise flag.
        if (GlobalSettings.instance.CanControlThisPlayer(TurnManager.instance.GetWhoseTurn()))
        TurnManager.instance.GetWhoseTurn().RotateUnitLogic(true);
        Debug.Log("The unit rotated to the right");
    }
}
