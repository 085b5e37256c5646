using UnityEngine;
using System.Collections;

[System.Serializable]
public class collision : MonoBehaviour
{
		public AudioClip deathSound;
		
		public void Start ()
		{
		}
		
		public void goRun (){
			//play the run animation
			transform.animation.Play("Run");
		}
		
		/// <summary>
		/// Coroutine that yields once per frame until delay seconds of game time pass; a zero or
		/// negative delay ends it at once.
		/// </summary>
		public IEnumerator MyWaitFunction (float delay) {
        float timer = Time.time + delay;

        while (Time.time < timer) {
            yield return null;
        }
		}
		
		/// <summary>
		/// The score is stored before it is reset to 0, and the level load comes last.
		/// </summary>
		public void gameOver(){
			// save local score
        	PlayerPrefs.SetInt("This_Score", UpdaterScript.score);

			// Only a strictly higher score replaces the stored best; GetInt gives 0 for a missing
			// key.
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
			Debug.Log("TRIGGER " + gameObject.name + " with " + other.gameObject.name);
			// set your jumping flag
 			if (other.gameObject.name  == "Player")
 				GestureDetection.jumping = false;
		}
		
		/// <summary>
		/// Any collision clears jumping, whatever was hit.
		/// </summary>
		public void OnCollisionEnter(Collision theCollision) {
    		Debug.Log(gameObject.name + " with " + theCollision.gameObject.name);
    		// set your jumping flag
    		GestureDetection.jumping = false;
		}
}
