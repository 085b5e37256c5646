/*
 * Each frame destroys this object below x 5 when a clearing flag on PONMenu or pause1 is set, or
 * when play is on and iRadar is past it along z.
 */
using UnityEngine;

[System.Serializable]
public class killercar : MonoBehaviour
{
	// How long until its destroyed
	public float lifeTime = 10.0f;
	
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
				if(transform.position.x < 5)
				{
					Destroy(gameObject);
				}	
		}
		
		
		if ( pause1.clearing )
		{
				if(transform.position.x < 5)
				{
					Destroy(gameObject);
				}	
		}
		
		if(transform.position.x < 5)
		{
				if ( PONMenu.playing )
				{
						// At z 100 here, iRadar must exceed z 110.
						if(iRadar.gameObject.transform.position.z > transform.position.z + 10)
						{
						Destroy(gameObject);
						}		
				}
		}
	}
	
	
}
