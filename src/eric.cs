/*
 * Coroutines move a given transform along a straight line between two points over a set time, one
 * step per frame; Update checks the animation but acts on nothing.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class eric : MonoBehaviour
{
   

	public void Start()
	{
	}

	//////////////////////////////////
	// aninamte the car into the positions
	//////////////////////////////////
	public IEnumerator jumpObject (Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) 
	{
		float i= 0.0f;
		// With time 2, rate is 0.5, so i reaches 1 after about two seconds of frames.
		float rate= 1.0f/time;
		while (i < 1.0f) {
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
	
	public IEnumerator MoveObject (Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) 
	{
		float i= 0.0f;
		float rate= 1.0f/time;
		while (i < 1.0f) {
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
	
	
	
	
	public void Update () 
	{
		if ( !animation.isPlaying )
		{		
		}
	}
	
	
}
