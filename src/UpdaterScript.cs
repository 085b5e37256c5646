/*
 * Each frame, reads this object's position to pick a lane. As z passes set spacings, it spawns
 * prefabs ahead: an obstacle every gap units, a car and maybe a coin every cargap units, and a
 * plane every planegap units. It also adds score every scoregap units. Each spawner checks that z
 * modulo its spacing falls in a small window, computes an index from z, and acts only if that
 * index differs from the stored previous one, so one crossing spawns once. The lane index is
 * static, and cars also raise the controller's forwardSpeed.
 */
using UnityEngine;

[System.Serializable]
public class UpdaterScript : MonoBehaviour
{
    /// <summary>
    /// Latch for plane spawning: set when a plane window is entered, so the window triggers once
    /// until it is cleared again.
    /// </summary>
    public bool first = false;
    /// <summary>
    /// Distance in z between obstacle spawns; Start sets it to 40.
    /// </summary>
    public int gap;
    /// <summary>
    /// Obstacle index last seen inside a window; comparing it with current stops repeat spawns
    /// across the frames spent in one window.
    /// </summary>
    public int previous = 0;
    public int current;
    /// <summary>
    /// rand is 0..99 from Random.Range, and item is the obstacle kind 0..5 derived from it.
    /// </summary>
    public int rand;
    public int item;
    /// <summary>
    /// Y used for spawned cars and coins; this class never assigns it.
    /// </summary>
    public int groundheight;
    /// <summary>
    /// Start sets this to 50, so cars and their coins follow the same 50-unit rhythm.
    /// </summary>
    public int cargap;
    public int carrand;
    public int previouscar = 0;
    public int currentcar;
    /// <summary>
    /// Start sets this to 2, so score is checked every 2 units of z.
    /// </summary>
    public int scoregap;
    public int previousscore = 0;
    public int currentscore;
    /// <summary>
    /// Start sets this to 120, and sets planeoffset to 300.
    /// </summary>
    public int planegap;
    public int previousplane = 0;
    public int currentplane;
    /// <summary>
    /// score and coincount are static, so PONMenu reads them and resets them at the start of each
    /// run.
    /// </summary>
    public static int score;
    public static int coincount;
    public static float x = 0.0F;
	public GUIText guiscore;
	public GUIText coinscore;
	/// <summary>
	/// Base height added to every obstacle's y offset; only Main assigns it here.
	/// </summary>
	public float planeheight = 0F;
	public Transform builtCar0;
	public Transform builtCoin0;
	public Transform builtbaricade1;
	public Transform builtbaricade2l;
	public Transform builtbaricade2r;
	public Transform builthydro1;
	public Transform builttrash;
	public Transform builthotdogsleft;
	public Transform builthotdogsright;
	public Transform builtenemy1;
	public Transform builtPlane2;
	/// <summary>
	/// Center x of the current lane, one of -3, 0 or 3.
	/// </summary>
	public float xpos;
    public float coinpos;
    /// <summary>
    /// Lane index 0, 1 or 2, matching xpos -3, 0 and 3.
    /// </summary>
    public static int xposcount;
    public int planeoffset;
    // Use this for initialization
    public virtual void Start ()
    {
        first = false;
        gap = 40;
        cargap = 50;
        scoregap = 2;
        previous = 0;
    	guiscore.text = "0";
    	coinscore.text = "0";
        xpos = 0;
        xposcount = 0;
        coinpos = 0;
        planegap = 120;
        planeoffset = 300;
    }
    
    // Update is called once per frame
    public virtual void Update ()
    {
        // The lane comes from x: 3 or more is lane 2, -3 or less is lane 0, and anything else is
        // the middle lane 1.
        if(transform.position.x >= 3F){
            xpos = 3F;
            xposcount = 2;
        }else if(transform.position.x <= -3F){
            xpos = -3F;
            xposcount = 0;
        }else{
            xpos = 0;
            xposcount = 1;
        }
        
        //Baricades
        if((transform.position.z % gap) > 0){ if((transform.position.z % gap) < 1){
            // The cast applies before the division, so z = 80.5 with gap 40 gives 80 / 40 = 2.
            current = (int)transform.position.z / gap;
            // The window is one unit wide, so several frames can land in it. For example, frames
            // at z = 80.2 and 80.7 both give current 2, and after the first, previous is 2, so
            // only one obstacle spawns.
            if(previous != current){
                // Items by rand: 0..9 gives item 0 (10%), 10..35 item 1 (26%), 36..45 item 2
                // (10%), 46..65 item 3 (20%), 66..75 item 4 (10%), and 76..99 item 5 (24%).
                rand = Random.Range(0,100);
                if(rand < 10)
                    item = 0;//Bar 1
                else if(rand <= 35)
                    item = 1;//Bar 2
                else if(rand <= 45)
                    item = 2;//hydrant
                else if(rand <= 65)
                    item = 3;//enemy
                else if(rand <= 75)
                    item = 4;//trash
                else
                    item = 5;//hotdogs
                
                // Logs the lane and chosen item on every obstacle roll.
                Debug.Log("xPos =" + xposcount + " ITEM =" +item);
                // Obstacles spawn one gap ahead of the player, at z + gap, in the player's own
                // lane. The side lanes use mirrored hotdog prefabs.
                switch(xposcount)
                {
                    case 0:
                        switch(item)
                        {
                            case 0:
                                // Each prefab has its own y offset above planeheight, such as 1.2
                                // for barricades and 1.9 for the hydrant and trash.
                                Instantiate(builtbaricade1,new Vector3(xpos, (planeheight + 1.2F), transform.position.z+gap), Quaternion.identity);
                            break;
                            case 1:
                                Instantiate(builtbaricade2l,new Vector3(xpos, (planeheight + 1.2F),transform.position.z+gap), Quaternion.identity);
                            break;

                            case 2:
                                Instantiate(builthydro1,new Vector3(xpos, (planeheight + 1.9F),transform.position.z+gap), Quaternion.identity);
                                break;
                            
                            case 3:
                                // The enemy is placed 3 units to the right of the player's lane
                                // and turned 180 degrees to face the runner.
                                Instantiate(builtenemy1,new Vector3(xpos + 3F, (planeheight + 0.9F),transform.position.z+gap), Quaternion.Euler(0f,180F,0f));
                                break;
                            
                            case 4:
                                Instantiate(builttrash,new Vector3(xpos , (planeheight + 1.9F),transform.position.z+gap), Quaternion.identity);
                            break;

                            case 5:
                                Instantiate(builthotdogsleft,new Vector3(xpos , (planeheight + 1.2F),transform.position.z+gap), Quaternion.identity);
                            break;
                    }
                    
                    break;
                    
                    // In the middle lane no item instantiates anything, so the roll is made and
                    // logged but nothing appears.
                    case 1:
                        switch(item)
                        {
                            case 0:

                                    break;
                            case 1:

                                    break;
                    }
                    
                    break;
                    
                    case 2:
                        switch(item)
                        {
                            case 0:
                                Instantiate(builtbaricade1,new Vector3(xpos, (planeheight + 1.2F),transform.position.z+gap), Quaternion.identity);
                            break;
                                
                            case 1:
                                Instantiate(builtbaricade2r,new Vector3(xpos, (planeheight + 1.2F),(transform.position.z+gap)), Quaternion.identity);
                            break;

                            case 2:
                                Instantiate(builthydro1,new Vector3(xpos, (planeheight + 2F),(transform.position.z+gap)), Quaternion.identity);
                                break;
                            
                            case 3:
                                Instantiate(builtenemy1,new Vector3(xpos + 3F, (planeheight + 0.9F),transform.position.z+gap), Quaternion.Euler(0f,180F,0f));
                                break;


                            case 4:
                                Instantiate(builttrash,new Vector3(xpos, (planeheight + 1.9F),transform.position.z+gap), Quaternion.identity);
                            break;

                            case 5:
                                Instantiate(builthotdogsright,new Vector3(xpos, (planeheight + 1.2F),transform.position.z+gap), Quaternion.identity);
                            break;
                    }
                    break;
            }
            }
            // Updated on every frame inside the window, so it matches current from the first such
            // frame on.
            previous = (int)transform.position.z / gap;
        }}
        
        //Cars
        if((transform.position.z % cargap) > 0){ if((transform.position.z % cargap) < 1){ if(transform.position.z > 0){
            // This block also requires z > 0.
            currentcar = (int)transform.position.z / cargap;
            if(previouscar != currentcar){
                // Each car spawn raises the shared forward speed by 0.3, so ten cars add 3.
                myFirstPersonController.forwardSpeed += 0.3F;
                Debug.Log("car");
               // The car appears two cargap lengths ahead. With cargap 50 and z = 100.3, it lands
               // at z = 200.3, and any coin lands at 150.3.
               Instantiate(builtCar0,new Vector3(0, groundheight, transform.position.z + (cargap*2)), Quaternion.identity);
               // The coin always goes in a lane other than the player's: x = 3 from lane 0,
               // otherwise x = -3.
               switch(xposcount)
               {
                case 0:
                    coinpos = 3;
                break;
                case 1:
                    coinpos = -3;
                break;
                case 2:
                    coinpos = -3;
                break;
                
            }
            // Random.Range(0,100) returns 0..99, so values below 50 give the coin a 50% chance,
            // one cargap ahead.
            if(Random.Range(0,100) < 50) Instantiate(builtCoin0,new Vector3(coinpos, groundheight, transform.position.z + (cargap*1)), Quaternion.identity);
            }
            // Stored the same way as previous, so the 1-unit window yields one car per multiple of
            // cargap.
            previouscar = (int)transform.position.z / cargap;
        }}}
        
        //Score
        if((transform.position.z % scoregap) > 0){ if((transform.position.z % scoregap) < 1){
            currentscore = (int)transform.position.z / scoregap;
            // With scoregap 2, crossing z = 10.x gives index 5; frames still in that window then
            // match previousscore and add nothing.
            if(previousscore != currentscore){
                // Adds 8 points for every scoregap units. With scoregap 2, 100 units gives 400
                // points.
                score +=8;
                // The label is rewritten only when points are added.
                guiscore.text = ""+score ;
            }
            previousscore = (int)transform.position.z / scoregap;
        }}
        
        //Planes
        if((transform.position.z % planegap) > 20)
        if(PONMenu.playing == true) first = false;
        // The plane window covers 0 < z % planegap < 20. The first flag keeps it to a single
        // attempt per pass, and the log records each attempt.
        if((transform.position.z % planegap) > 0){ if((transform.position.z % planegap) < 20){ if(first == false){
            Debug.Log("Plane - Trying to set!");
            first = true;
            // 1 % planeoffset is evaluated first and equals 1, so this is (int)(z + 1).
            currentplane = (int)(transform.position.z + 1 % planeoffset);
            // previousplane holds (int)z % planeoffset from the last attempt. For example, z =
            // 125.4 stores 125, while currentplane there would be 126.
            if(previousplane != currentplane){
                // planeoffset / 2 is integer division: 300 gives 150 units ahead, at a fixed x and
                // height.
                Instantiate (builtPlane2, new Vector3(-5.17F, 9.6F, transform.position.z + planeoffset/2), Quaternion.identity);
                myFirstPersonController.forwardSpeed += 0F;
            }
            previousplane = (int)transform.position.z % planeoffset;
        }}}
    }
    
    /// <summary>
    /// Sets the base height to -0.8, which moves every obstacle's y down with it. A hydrant at +1.9
    /// then sits at 1.1.
    /// </summary>
    public virtual void Main () {
        planeheight = -0.8F;
    }
}
