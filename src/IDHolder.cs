/*
 * Keeps a static list of every IDHolder that has run Awake, so a GameObject can be found from its
 * uniqueID.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This class returns the id of the multi-draggable Items
/// </summary>
public class IDHolder : MonoBehaviour
{
    public int uniqueID;
    private static List<IDHolder> allIDHolders = new List<IDHolder>();

    private void Awake()
    {
        allIDHolders.Add(this);
    }

    /// <summary>
    /// Scans the list in insertion order and returns the first match, or null when no holder has
    /// that ID.
    /// </summary>
    public static GameObject GetGameObjectWithID(int ID)
    {
        foreach (IDHolder idHolder in allIDHolders)
        {
            if (idHolder.uniqueID == ID)
            {
                return idHolder.gameObject;
            }
        }
        return null;
    }

    public static void ClearIDHoldersList()
    {
        allIDHolders.Clear();
    }
}
