/*
 * Handles the in-game touch buttons: each frame a single touch is raycast into the scene, and the
 * name of the hit object selects pause or resume, home, rate, tutorial or restart. Pause state and
 * the clearing, rating and tuting flags are static so other scripts can read them. The restart
 * path saves score and coins to PlayerPrefs, resets the counters and the player, and sets PONMenu
 * flags.
 */
using UnityEngine;

[System.Serializable]
public class pause1 : MonoBehaviour
{
	private Ray ray;
	public RaycastHit hit;
	public TextMesh guiPause;
	static public bool paused;
	static public bool rating;
	static public bool tuting;
	public GUIText thisscore;
	public GUIText thiscoin;
	public GameObject Eric;
	public GameObject Player;
	static public bool clearing;
	public Transform flame;
	public Transform tutorialscroll;
	public AudioClip d1;
	public AudioClip d2;
	public int rand;
	
	public virtual void playspeech ()
	{
		rand = Random.Range(0, 100);
		audio.volume = 1;
		// Random.Range with ints excludes the upper bound, so rand is 0 to 99 and d1 plays for 30
		// of the 100 values.
		if (rand < 30)
			audio.PlayOneShot(d1);
		else
			audio.PlayOneShot(d2);
	}
	
	public virtual void Awake ()
	{
	}
	
	public virtual void Start ()
	{
		paused = false;
		clearing = false;
		tuting = false;
	}
	
	public virtual void togglePause ()
	{
		if (paused) {
			Time.timeScale = 1;
			paused = false;
			guiPause.text = "Pause";
		}
		else {
			// A time scale of zero halts time-scaled motion, while Update keeps running so the
			// pause button can still resume.
			Time.timeScale = 0;
			paused = true;
			guiPause.text = "Resume";
		}
	}
	
	public virtual void Update ()
	{
		if ((PONMenu.home || PONMenu.clearing) || clearing)
			flame.renderer.enabled = false;
		// These flags are cleared every frame, so each stays true only until the next Update;
		// clearing set by a restart hides the flame in the following frame.
		rating = false;
		clearing = false;
		if (!paused)
			guiPause.text = "Pause";
		if (Input.touchCount == 1) {
			ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
			if (Physics.Raycast(ray, out hit)) {
				Debug.Log("GO---" + hit.transform.name);
				// Acting on TouchPhase.Ended fires the toggle once per tap rather than on every
				// frame the finger is held.
				if (hit.transform.name == "pause")
					if (Input.GetTouch(0).phase == TouchPhase.Ended)
						togglePause();
				if (hit.transform.name == "homeButton")
					if (Input.GetTouch(0).phase == TouchPhase.Ended) {
						PONMenu.backhomeswitch = true;
						if (paused)
							togglePause();
					}
				if (hit.transform.name == "rate")
					if ((Input.GetTouch(0).phase == TouchPhase.Began) && !tuting) {
						rating = true;
						Application.OpenURL("market://details?id=YOUR_APP_ID");
					}
				if (hit.transform.name == "tutorial")
					if (Input.GetTouch(0).phase == TouchPhase.Began) {
						Debug.Log("TUTING");
						tuting = true;
					}
				if ((tuting && (hit.transform.name == "row 0")))
					tuting = false;
				if (hit.transform.name == "playButton")
					if (Input.GetTouch(0).phase == TouchPhase.Ended) {
						if (paused)
							togglePause();
						PlayerPrefs.SetInt("This_Score", UpdaterScript.score);
						PlayerPrefs.SetInt("This_Coin_Score", UpdaterScript.coincount);
						// Coins are added to the running total before the counters are zeroed
						// below.
						PlayerPrefs.SetInt("Total_Coin", PlayerPrefs.GetInt("Total_Coin", 0) + UpdaterScript.coincount);
						if (UpdaterScript.score > PlayerPrefs.GetInt("High_Score", 0))
							PlayerPrefs.SetInt("High_Score", UpdaterScript.score);
						Player.transform.position = new Vector3(0, transform.position.y, 0);
						myFirstPersonController.forwardSpeed = myFirstPersonController.forwardSpeedBackup;
						UpdaterScript.score = 0;
						UpdaterScript.coincount = 0;
						thisscore.text = 0 + string.Empty;
						thiscoin.text = 0 + string.Empty;
						PONMenu.first = true;
						PONMenu.playing = true;
						PONMenu.home = false;
						PONMenu.clearing = true;
						clearing = true;
						playspeech();
						if (Eric == null)
							Debug.Log("Uh Oh, there is no Radar GO");
						else
							Eric.transform.animation.CrossFade("Run", 0);
						if (PONMenu.first && PONMenu.playing)
							Player.transform.Translate(Vector3.forward * Time.deltaTime * myFirstPersonController.forwardSpeed);
					}
			}
		}
	}
	
	public virtual void Main ()
	{
		rand = 90;
	}
}
