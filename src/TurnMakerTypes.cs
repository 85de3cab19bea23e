/// <summary>
/// Who makes a side's turns: a human player or the AI.
/// </summary>
public enum TurnMakerTypes
{
    Player,
    AI
}
