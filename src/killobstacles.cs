/*
 * Each frame destroys this object below x 10 when any of the three clearing flags on PONMenu or
 * pause1 is set, or when play is on and iRadar is past it along z.
 */
using UnityEngine;

[System.Serializable]
public class killobstacles : MonoBehaviour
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
		
		if( PONMenu.clearing )
		{
				if(transform.position.x < 10)
				{
					Destroy(gameObject);
				}	
		}
		
		if ( pause1.clearing )
		{
				if(transform.position.x < 10)
				{
					Destroy(gameObject);
				}	
		}
		
		if ( PONMenu.homeclearing )
		{
				if(transform.position.x < 10)
				{
					Destroy(gameObject);
				}	
		}
		
		if(transform.position.x < 10)
		{
				if ( PONMenu.playing )
				{
						// At z 100 here, iRadar must exceed z 113.
						if(iRadar.gameObject.transform.position.z > transform.position.z + 13)
						{
						Destroy(gameObject);
						}		
				}
		}
	}
	
	
}
