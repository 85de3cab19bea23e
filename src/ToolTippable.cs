/// <summary>
/// Anything that has a text to show while the mouse is over it.
/// </summary>
public interface ToolTippable
{
    string GetToolTip();
}
