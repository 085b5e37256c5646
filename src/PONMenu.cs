/*
 * Switches a runner between a home screen and a run, and sends it back home when another script
 * sets backhomeswitch. The public static flags (first, playing, home, clearing, homeclearing)
 * carry that state and can be read by other scripts. Start puts the game at home with the front
 * camera on. A single new touch at home starts a run: it resets score and coins, swaps to the back
 * camera, restores forward speed and may play a voice clip. Going home saves scores to PlayerPrefs
 * and calls Launch on the current Android activity.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PONMenu : MonoBehaviour
{
    public Camera camfront;
    public Camera camback;
    public static bool first = false;
    public static bool playing = false;
    public static bool clearing = false;
    public static bool home = false;
    public static bool backhomeswitch = false;
    public static bool homeclearing = false;
    Transform thisTransform;
    public GameObject iRadar;
    public float speed = 0.1F;
    public GUIText highscore;
    public GUIText totalcoin;
    public GUIText thisscore;
    public GUIText thiscoin;
    public int rand = 0;
    public AudioClip d1;
    public AudioClip d2;
	public virtual void playspeech()
	{
	    // Random.Range with ints excludes the maximum, so rand is 0 to 99: below 35 plays d1, 35
	    // to 59 plays d2, and 60 or more plays nothing.
	    rand = Random.Range(0,100);
        audio.volume = 1.0F;
		if(rand < 35){
            audio.PlayOneShot(d1);
        }else if(rand < 60){
            audio.PlayOneShot(d2);
        }
	}
	
    public virtual IEnumerator  MoveObject ( Transform thisTransform ,   Vector3 startPos ,   Vector3 endPos ,   float time  )
	{
	    float i= 0.0F;
		// With time 2, i grows by half of deltaTime each frame and reaches 1 after about two
		// seconds; Lerp clamps any overshoot to endPos.
		float rate= 1.0F/time;
		while(i < 1.0F)
		{
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
	
	public virtual void  RorateObject ( Transform thisTransform ,   Vector3 startPos ,   Vector3 endPos ,   float time  )
	{
		
		 float i=0.0F;
		 float rate=1.0F/time;
		 while(i < 1.0F) {
				i+= Time.deltaTime * rate;
		}
	}
    public virtual void  Start (){
        if(iRadar == null){
            Debug.Log("Uh Oh, there is no Radar GO");
        }else{
            Debug.Log("Idle");
            iRadar.transform.animation.CrossFade("Idle", 0.0F);
        }
        playing = false;
        first = false;
        camfront.enabled = true;
        camback.enabled = false;
        home = true;
	}

	// Update is called once per frame
	public virtual void  Update (){
	    // clearing is true only during the frame a run starts, because it is cleared here at the
	    // top of every Update.
	    clearing = false;
		// homeclearing is set when going home and cleared on the next Update, so it lasts one
		// frame.
		if(homeclearing == true)
	     	homeclearing = false;
        if(backhomeswitch == true)
        {
            homeclearing = true;
            Debug.Log("Going HOME");
            backhomeswitch = false;
            // Returns x and z to the origin but keeps the current height.
            gameObject.transform.position = new Vector3(0, transform.position.y, 0F);
            myFirstPersonController.forwardSpeed = 0;
            iRadar.transform.animation.CrossFade("Idle", 0.0F);
            camfront.enabled = true;
            camback.enabled = false;
            first = false;
            home = true;
            PlayerPrefs.SetInt("This_Score", UpdaterScript.score);
            PlayerPrefs.SetInt("This_Coin_Score", UpdaterScript.coincount);
            // Total_Coin grows by this run's coins, while High_Score changes only when this run's
            // score is higher.
            PlayerPrefs.SetInt("Total_Coin", PlayerPrefs.GetInt("Total_Coin", 0)+UpdaterScript.coincount);
            if(UpdaterScript.score > PlayerPrefs.GetInt("High_Score", 0))
                PlayerPrefs.SetInt("High_Score", UpdaterScript.score);
            highscore.text = PlayerPrefs.GetInt("High_Score", 0)+"";
            totalcoin.text = PlayerPrefs.GetInt("Total_Coin", 0)+"";
            AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("Launch");
        }
        if(Input.touchCount == 1){
            // Requiring the Began phase stops a held touch from retriggering, and first blocks a
            // restart during a run.
            if(Input.GetTouch(0).phase == TouchPhase.Began && first == false && home == true && pause1.rating == false && pause1.tuting == false)
            {
                camfront.enabled = false;
                camback.enabled = true;
                gameObject.transform.position = new Vector3(0, transform.position.y, 0F);
                myFirstPersonController.forwardSpeed = myFirstPersonController.forwardSpeedBackup;
                UpdaterScript.score = 0;
                UpdaterScript.coincount = 0;
                thisscore.text = 0+"";
                thiscoin.text = 0+"";
                first = true;
                playing = true;
                home = false;
                clearing = true;
                playspeech();
                if(iRadar == null){
                    Debug.Log("Uh Oh, there is no Radar GO");
                }else{
                    Debug.Log("Run");
                    iRadar.transform.animation.CrossFade("Run", 0.0F);
                }
            }
        }
        if(first == true && playing == true){
            // Moves along local forward at forwardSpeed units per second; going home sets that
            // speed to 0.
            transform.Translate(Vector3.forward*Time.deltaTime*myFirstPersonController.forwardSpeed);
		}
	}
	
	public void Main () {
		homeclearing = false;
        rand = 90;
	}
}
