/*
 * Each frame destroys this object if it is named Plane2(Clone) and a clearing flag is set, or,
 * whatever its name, once it is beyond z 50 during play and iRadar is over 90 units ahead along z.
 */
using UnityEngine;

[System.Serializable]
public class killerplane : MonoBehaviour
{
	// How long until its destroyed
	public float lifeTime = 60.0f;
	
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
			// Under PONMenu clearing alone, the plane is kept while play is still on.
			if (gameObject.name.Equals("Plane2(Clone)") && !PONMenu.playing)
			{
					Destroy(gameObject);
					Debug.Log("Plane 1" + PONMenu.playing + PONMenu.backhomeswitch + PONMenu.clearing + pause1.clearing);
			}
		}
		
		if ( pause1.clearing )
		{
			if (gameObject.name.Equals("Plane2(Clone)"))
			{
					Destroy(gameObject);
					Debug.Log("Plane 2");
			}
		}
		if ( PONMenu.homeclearing )
		{
			if (gameObject.name.Equals("Plane2(Clone)"))
			{
					Destroy(gameObject);
					Debug.Log("Plane 4");
			}
		}
		
		if(transform.position.z > 50)
		{
			if ( PONMenu.playing )
			{
					if(iRadar.gameObject.transform.position.z > transform.position.z + 90)
					{
					Destroy(gameObject);
					Debug.Log("Plane 3");
					}		
			}
		}
		
	}
	
	
}
