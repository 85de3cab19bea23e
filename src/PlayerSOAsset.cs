/*
 * Player data asset holding colour, sprite and who makes the turns; on Awake the red-cell player's
 * turnMaker is set from the chosen game type.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Data", menuName = "ScriptableObjects/PlayerSOAsset", order = 1)]
public class PlayerSOAsset : ScriptableObject
{
    public Color unitColor;
    public Sprite unitSprite;
    public TurnMakerTypes turnMaker;
    

    public void Awake()
    {
        if (unitSprite.name == "RedCell")
        {
            // AI and Multiplayer both give AI and PvP gives Player; with no GameChoice instance
            // the serialized turnMaker is kept.
            if (GameChoice.instance != null && GameChoice.instance.gameType == GameChoice.GameType.AI)
            {
                turnMaker = TurnMakerTypes.AI;
            }
            else if (GameChoice.instance != null && GameChoice.instance.gameType == GameChoice.GameType.PvP)
            {
                turnMaker = TurnMakerTypes.Player;
            }
            else if (GameChoice.instance != null)
            {
                turnMaker = TurnMakerTypes.AI;
            }

        }
        
    }
}
