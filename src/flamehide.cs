/*
 * Hides the assigned flame transform's renderer when the object starts; Update does nothing.
 */
using UnityEngine;

[System.Serializable]
public class flamehide : MonoBehaviour
{
	public Transform flame;
	
	public void Start()
	{
		flame.renderer.enabled = false;
	}


	public void Update () 
	{	
	}
	
}
