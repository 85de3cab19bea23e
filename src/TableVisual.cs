/*
 * MonoBehaviour whose Start and Update do nothing; it holds no state.
 */
using UnityEngine;

public class TableVisual : MonoBehaviour
{
    void Start ()
	{

	}
	
	void Update ()
	{
		
	}
}
