/*
 * On a trigger from the object named Bip001 Pelvis during play, this clears the jumping and
 * hitting flags and switches iRadar's animation to Run with no fade; any physical collision also
 * clears jumping. gameOver saves the score and moves to the GameOver level.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class planeplayercollision : MonoBehaviour
{
		public AudioClip deathSound;
		public GameObject iRadar;
		
		public void Start ()
		{
		}
		
		public void goRun (){
			//play the run animation
			transform.animation.Play("Run");
		}
		
		public IEnumerator MyWaitFunction (float delay) {
        // Yielding null each frame until Time.time passes this mark makes the coroutine last delay
        // seconds of game time.
        float timer = Time.time + delay;

        while (Time.time < timer) {
            yield return null;
        }
		}
		
		public void gameOver(){
			// save local score
        	PlayerPrefs.SetInt("This_Score", UpdaterScript.score);

			// Lion_Score reads 0 when unset, so the first positive score becomes the best.
			if (UpdaterScript.score > PlayerPrefs.GetInt("Lion_Score")) {
            		PlayerPrefs.SetInt("Lion_Score", UpdaterScript.score);
      		}				 
			
			// create new score every new game
       		UpdaterScript.score = 0;  
			
			// reset running speed
			myFirstPersonController.forwardSpeed = myFirstPersonController.forwardSpeedBackup;
			
			// load the game over screen
			Application.LoadLevel( "GameOver" );
		}
		
		public void OnTriggerEnter(Collider other) 
		{
			if (other.gameObject.name  == "Bip001 Pelvis" && PONMenu.playing)
			{
				// set your jumping flag
				if (GestureDetection.jumping)
 					GestureDetection.jumping = false; 
 					
 				if (GestureDetection.hitting)
 					GestureDetection.hitting = false; 
 					
				if (iRadar == null) Debug.Log("Uh Oh, there is no Radar GO");
				else iRadar.transform.animation.CrossFade("Run", 0);
			}
		
		}
		
		public void OnCollisionEnter(Collision theCollision) {
    		// set your jumping flag
    		GestureDetection.jumping = false;
		}
}
