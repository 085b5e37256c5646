/*
 * Disables this object's own GUI element at start; Update does nothing.
 */
using UnityEngine;

[System.Serializable]
public class hidescroll : MonoBehaviour
{
	public GameObject tutorialscroll;

	public void Start ()
	{
	 gameObject.guiElement.enabled = false;  
	}

	public void Update () 
	{
	}
	
	
}
