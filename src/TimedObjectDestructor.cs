/*
 * Destroys its game object timeOut seconds after Awake, first detaching children if detachChildren
 * is set so they survive; timeOut defaults to one second.
 */
using UnityEngine;

[System.Serializable]
public class TimedObjectDestructor : MonoBehaviour
{
	public float timeOut;
	public bool detachChildren;
	
	public TimedObjectDestructor ()
	{
		timeOut = 1.0f;
	}
	
	public virtual void Awake ()
	{
		Invoke("DestroyNow", timeOut);
	}
	
	public virtual void DestroyNow ()
	{
		if (detachChildren)
			transform.DetachChildren();
		DestroyObject(gameObject);
	}
	
	public virtual void Main ()
	{
	}
}
