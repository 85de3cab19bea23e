/*
 * Moves a projectile to a destination tile's position over ProjectileMoveDuration seconds with
 * DOTween, then calls Command.CommandExecutionComplete.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class ProjectileVisual : MonoBehaviour
{
    public static Dictionary<int, GameObject> projectileGameObjectByID = new Dictionary<int, GameObject>();
    public static float ProjectileMoveDuration = .5f;

    void Start ()
	{
        
    }
	
	void Update ()
	{
    }


    public void MoveProjectileOneTile(GameObject current, GameObject destination)
    {
        Vector3 finalPos = destination.transform.position;
        transform.DOMove(finalPos, ProjectileMoveDuration).OnComplete(() =>
        {
            Command.CommandExecutionComplete();
        });
    }
}
