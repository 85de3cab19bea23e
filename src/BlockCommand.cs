using UnityEngine;

/// <summary>
/// Used for game animations
/// 
/// Corresponds to a blocking unit having its ap refunded and its visual shaking to indicate the block
/// </summary>
public class BlockCommand : Command
{
    private UnitLogic blockingUnit;
    private int blockingUnitRemainingActionPoints;

    public BlockCommand(UnitLogic blockingUnit)
    {
        this.blockingUnit = blockingUnit;
        // AP is captured when the command is created, so that value is displayed even if it
        // changes before the command runs.
        this.blockingUnitRemainingActionPoints = blockingUnit.remainingActionPoints;
    }

    public override void StartCommandExecution()
    {
        VisualBlock();
    }

    private void VisualBlock()
    {
        Debug.Log("visual block is called");
        GameObject uniqueUnitGO;
        if (!UnitVisual.unitGameObjectsByID.TryGetValue(blockingUnit.uniqueID, out uniqueUnitGO))
            Debug.LogError("Tried to get unit visual with unexisting id");
        UnitVisual uniqueUnitVisual = uniqueUnitGO.GetComponent<UnitVisual>();
        // Completion comes from the end of the shake, not from this method.
        uniqueUnitVisual.ShakeSelf(.5f);
        uniqueUnitVisual.SetActionPointText(blockingUnitRemainingActionPoints);
    }
}
