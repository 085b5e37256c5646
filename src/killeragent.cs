/*
 * Each frame destroys this object below x 25 when a clearing flag is set, or when play is on and
 * iRadar is past it along z.
 */
using UnityEngine;

[System.Serializable]
public class killeragent : MonoBehaviour
{
	// How long until its destroyed
	public float lifeTime = 6.0f;
	
	public GameObject iRadar;
	
	public void Start ()
	{
	}
	
	
	//////////////////////////////////
	// kill the monster when out of forward direction
	//////////////////////////////////
	public void Update () 
	{
		if ( PONMenu.clearing )
		{
				if(transform.position.x < 25)
				{
					Destroy(gameObject);
				}	
		}
		
		if ( pause1.clearing )
		{
				if(transform.position.x < 25)
				{
					Destroy(gameObject);
				}	
		}
		if(transform.position.x < 25)
		{
				if ( PONMenu.playing )
				{
						// At z 100 here, iRadar must exceed z 113 to destroy it.
						if(iRadar.gameObject.transform.position.z > transform.position.z + 13)
						{
						Destroy(gameObject);
						}		
				}
		}
	}
	
	
}
