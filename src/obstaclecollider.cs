/*
 * When the object named Bip001 Pelvis enters the trigger during play, this plays the hit and cry
 * clips, clears the jumping, playing and first flags, and crossfades iRadar into Death.
 */
using UnityEngine;

[System.Serializable]
public class obstaclecollider : MonoBehaviour
{
	public AudioClip crySound;
	public AudioClip hitSound;
	
	public GameObject iRadar;
	
	public void Start ()
	{
	
	}
	public void OnTriggerEnter(Collider other) {
    
	
    	if (other.gameObject.name  == "Bip001 Pelvis" && PONMenu.playing)
    	{
			// Play Sound Effect
			audio.volume = 1;
			audio.PlayOneShot(hitSound);
			audio.PlayOneShot(crySound);
			
			// set null variables
    		GestureDetection.jumping = false;
    		
    		PONMenu.playing = false;
    		PONMenu.first = false;
    		if (iRadar != null) iRadar.animation.CrossFade("Death", 0.2f );
    	}
	}
}
