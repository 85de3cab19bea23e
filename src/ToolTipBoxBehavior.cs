/*
 * Shows tooltip text in a UI Text; Start clears it to empty and UpdateText replaces it.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ToolTipBoxBehavior : MonoBehaviour
{
	public Text toolTipText;
	private Ray ray;
	private RaycastHit hit;

	void Start ()
	{
		toolTipText.text = "";
	}
	
	void Update ()
	{
		
	}

	public void UpdateText(string toDisplay)
    {
		toolTipText.text = toDisplay;
	}
}
