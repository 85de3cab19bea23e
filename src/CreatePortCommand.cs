/*
 * Places a port marker for one slot of a unit. The marker starts 0.5 above the unit's centre and
 * is swung around that centre by an angle chosen from the slot index. It is then parented to the
 * unit, so it follows the unit's later moves and rotations. Finally it is registered by uniqueID
 * in PortVisual.portGameObjectsByID, where the equip and rotate commands look it up.
 */
using UnityEngine;

public class CreatePortCommand : Command
{
    PortLogic portLogic;
    int portIndex;
    UnitLogic unitLogic;

    public CreatePortCommand(PortLogic portLogic, int portIndex, UnitLogic unitLogic)
    {
        this.portLogic = portLogic;
        this.portIndex = portIndex;
        this.unitLogic = unitLogic;
    }
    public override void StartCommandExecution()
    {
        VisualCreatePort();
        base.StartCommandExecution();
    }
    private void VisualCreatePort()
    {
        GameObject unitGameObject;
        if (!UnitVisual.unitGameObjectsByID.TryGetValue(unitLogic.uniqueID, out unitGameObject))
        {
            Debug.LogError("unitLogic could not be found in the unitGameObjectsByID dictionary.");
        }

        GameObject portGameObject = GameObject.Instantiate(GlobalSettings.instance.portPrefab, unitGameObject.transform.position, Quaternion.identity);
        portGameObject.transform.position += new Vector3(0,0.5f,0);
        // The angle is -30 - 60*portIndex degrees about the z axis: index 0 gives -30, index 1
        // gives -90 and index 2 gives -150, so consecutive slots sit 60 degrees apart.
        portGameObject.transform.RotateAround(unitGameObject.transform.position, Vector3.forward, -30f + (-60f * portIndex));
        // Parenting comes after positioning, and SetParent keeps world placement by default, so
        // the position and angle computed above are kept.
        portGameObject.transform.SetParent(unitGameObject.transform);      
        portGameObject.AddComponent<IDHolder>().uniqueID = portLogic.uniqueID;
        PortVisual.portGameObjectsByID.Add(portLogic.uniqueID, portGameObject);
    }
}
