using UnityEngine;

/// <summary>
/// A Method to create unique IDs
/// </summary>
public static class IDFactory
{
    private static int count = 0;

    /// <summary>
    /// Returns a Unique ID (Int)
    /// </summary>
    /// <returns>
    /// Returns count (int) of unique IDs
    /// </returns>
    public static int GetUniqueID()
    {
        count++;

        return count;
    }

    public static void ResetIDs()
    {
        count = 0;
    }
}
