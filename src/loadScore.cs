/*
 * Shows the stored High_Score, or 0 if unset, in guiscore at start.
 */
using UnityEngine;

[System.Serializable]
public class loadScore : MonoBehaviour
{

    public GUIText guiscore;


	public void Start ()
	{
		guiscore.text = PlayerPrefs.GetInt("High_Score", 0) + "";
	}
	
	
	public void Update () 
	{
		
	}
	
}
