/*
 * Turns the first touch into at most one action per touch while PONMenu.playing is true: an upward
 * swipe starts a jump, a downward swipe an attack lunge, and a sideways swipe a 3-unit lane
 * change. Began records the start point and re-arms detection; each Moved frame tests the
 * displacement so far, and Ended tests it once more only if no Moved frame acted. Jumps and
 * attacks move y and z through jumpObject, while lane changes move x through MoveObject. The
 * static jumping and hitting flags are read by JumpSound and Lycancollider, and Lycancollider also
 * clears jumping.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class GestureDetection : MonoBehaviour
{
    public float startTime;
    public Vector2 startPos;
    public Vector3 pointA;
    public float speed = 1;
    public Transform arm;
    public bool couldBeSwipe;
    public int length = 2;
    public float minSwipeDist;
    public float maxSwipeTime = 20000;
    public float minSwipeTime;
    public float comfortZoneVerticalSwipe = 100;
    public float comfortZoneHorizontalSwipe = 100;
    public float minSwipeDistance;
    public bool allowGoUp = true;
    public bool allowGoRight = true;
    public bool allowGoLeft = true;
    public bool allowGoDown = true;
    /// <summary>
    /// Set by the first gesture a touch acts on and cleared at Began, so every later check in that
    /// touch is skipped.
    /// </summary>
    public bool moving;
    [NonSerialized]
    public static bool jumping;
    [NonSerialized]
    public static bool hitting;
    public float swipedistance = 4;
    public float mynormalheight = 10;
    public float previousHeight;
    /// <summary>
    /// Its animation plays the Jump and Attack clips; when it is null, an attack still plays its
    /// sound and sets hitting, but no lunge coroutine starts.
    /// </summary>
    public GameObject iRadar;
    public AudioClip swordSound;
    public AudioClip jumpSound;
    /// <summary>
    /// True from Began until a Moved frame acts; Ended runs its own checks only while it is still
    /// true.
    /// </summary>
    public bool first;
    public float attacktime;
    public int attackheight;
    public int attacklength;
    public float jumptime;
    public int jumpheight;
    public int jumplength;
    /// <summary>
    /// Redrawn from 0 to 99 on every frame with a touch; a value below 50 picks Attack2 and any
    /// other picks Attack, so each is about equally likely.
    /// </summary>
    public int rand;
    
    static GestureDetection()
    {
    }
    
    /// <summary>
    /// Searches this object and all its descendants for transforms named Lion_Run and plays Idle on
    /// each match.
    /// </summary>
    public virtual void  goIdle()
    {
        foreach (Transform bonechild in gameObject.GetComponentsInChildren(typeof(Transform)))
            if (bonechild.name == "Lion_Run")
                    bonechild.transform.animation.Play("Idle");
    }
    
    /// <summary>
    /// Converts right to a bool by Boo runtime rules and starts a 0.1-second slide of 3 units in x
    /// from the current position, positive for true and negative for false.
    /// </summary>
    public virtual void  updateSwipe(object right)
    {
        if (RuntimeServices.ToBool(right))
        {
            StartCoroutine_Auto(MoveObject(transform, new Vector3(transform.position.x, transform.position.y, transform.position.z), new Vector3(transform.position.x + 3, transform.position.y, transform.position.z), 0.1f));
        }
        else
        {
            StartCoroutine_Auto(MoveObject(transform, new Vector3(transform.position.x, transform.position.y, transform.position.z), new Vector3(transform.position.x - 3, transform.position.y, transform.position.z), 0.1f));
        }
    }
    
    public virtual IEnumerator jumpStart()
    {
        this.allowGoUp = false;
        pointA = transform.position;
        while (true)
        {
            float lerp = Mathf.PingPong(Time.time * speed, 1);
            transform.position = Vector3.Lerp(pointA, new Vector3(transform.position.x, transform.position.y + 4, transform.position.z), lerp);
            yield return null;
        }
    }
    
    /// <summary>
    /// Advances i by deltaTime / time each frame, so with time 0.3 at 60 frames per second i grows
    /// by about 0.056 and the move takes about 18 frames; Lerp clamps i above 1, so the last frame
    /// lands on endPos in y and z.
    /// </summary>
    public virtual IEnumerator jumpObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
    {
        float i = 0;
        float rate = 1 / time;
        while (i < 1)
        {
            i += Time.deltaTime * rate;
            // x is left alone, so a lane change made during the move keeps its lane.
            Vector3 step = Vector3.Lerp(startPos, endPos, i);
            thisTransform.position = new Vector3(thisTransform.position.x, step.y, step.z);
            yield return null;
        }
    }
    
    /// <summary>
    /// Uses the same timing as jumpObject but writes all three coordinates, y and z included, from
    /// startPos toward endPos on every frame until t reaches 1.
    /// </summary>
    public virtual IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
    {
        float t = 0;
        float rate = 1 / time;
        while (t < 1)
        {
            t += Time.deltaTime * rate;
            thisTransform.position = Vector3.Lerp(startPos, endPos, t);
            yield return null;
        }
    }
    
    public virtual void  Start()
    {
    }
    
    public virtual void  Update()
    {
        // Input is ignored unless PONMenu.playing is true, and Lycancollider clears that flag when
        // it ends play; only the first touch is read.
        if (Input.touchCount > 0 && PONMenu.playing)
        {
            Touch actualTouched = Input.touches[0];
            rand = UnityEngine.Random.Range(0, 100);
            switch (actualTouched.phase)
            {
                case TouchPhase.Began:
                    // A new touch re-arms detection, so the coming Moved or Ended frames may act
                    // once.
                    first = true;
                    moving = false;
                    //save began touch 2d point
                    startPos = actualTouched.position;
                    startTime = Time.time;
                    break;
                
                // Each Moved frame compares the current point with startPos, not with the previous
                // frame, so a swipe is judged on its total displacement.
                case TouchPhase.Moved:
                    //calculate swipped amount
                    float swipedist = (actualTouched.position - startPos).magnitude;
                    //start detection after comfort zone reach
                    // For a vertical swipe, the sideways drift must be under
                    // comfortZoneVerticalSwipe and no larger than the vertical travel, and the
                    // total travel over minSwipeDistance. With 100 and 50, a move of (60, 60) is
                    // about 85 long and also passes the horizontal test, but up/down is checked
                    // first and wins.
                    if (!(Mathf.Abs(actualTouched.position.x - startPos.x) >= comfortZoneVerticalSwipe) && !(swipedist <= minSwipeDistance) && !(Mathf.Abs(actualTouched.position.x - startPos.x) > Mathf.Abs(actualTouched.position.y - startPos.y)))
                    {
                        if (Mathf.Sign(actualTouched.position.y - startPos.y) > 0 && !moving && allowGoUp)
                        {
                            first = false;
                            moving = true;
                            // moving is already set at this point, so an up swipe made while
                            // jumping is true uses up the touch without starting anything.
                            if (!jumping)
                            {
                                if (iRadar != null)
                                {
                                    iRadar.transform.animation.Play("Jump");
                                }
                                // The target is the current position plus jumpheight in y and
                                // jumplength in z; with Main's values, a jump from (0, 0, 0) ends
                                // at (0, 4, 8) after 0.3 s.
                                StartCoroutine_Auto(jumpObject(transform, transform.position, new Vector3(transform.position.x, transform.position.y + jumpheight, transform.position.z + jumplength), jumptime));
                                audio.volume = 1;
                                audio.PlayOneShot(jumpSound);
                                jumping = true;
                            }
                        }
                    }
                    if (!(Mathf.Abs(actualTouched.position.x - startPos.x) >= comfortZoneVerticalSwipe) && !(swipedist <= minSwipeDistance) && !(Mathf.Abs(actualTouched.position.x - startPos.x) > Mathf.Abs(actualTouched.position.y - startPos.y)))
                    {
                        if (Mathf.Sign(actualTouched.position.y - startPos.y) < 0 && !moving)
                        {
                            // An attack is refused when z is -3 or less or allowGoDown is false,
                            // and moving then stays false; a move of (-40, -60) is blocked here
                            // and then passes the left test below.
                            if (!(transform.position.z <= -3) && allowGoDown)
                            {
                                first = false;
                                moving = true;
                                hitting = true;
                                audio.volume = 1;
                                audio.PlayOneShot(swordSound);
                                if (iRadar != null)
                                {
                                    if (rand < 50)
                                    {
                                        iRadar.transform.animation.Play("Attack2");
                                    }
                                    else
                                    {
                                        iRadar.transform.animation.Play("Attack");
                                    }
                                    StartCoroutine_Auto(jumpObject(transform, transform.position, new Vector3(transform.position.x, transform.position.y + attackheight, transform.position.z + attacklength), attacktime));
                                }
                            }
                        }
                    }
                    // This test limits vertical drift but never compares it with sideways travel.
                    // With 100 and 50, a move of (80, -30) fails the vertical tests because 80
                    // exceeds 30, but passes here; its positive x skips this branch, and the right
                    // branch takes it.
                    if (!(Mathf.Abs(actualTouched.position.y - startPos.y) >= comfortZoneHorizontalSwipe) && !(swipedist <= minSwipeDistance))
                    {
                        if (Mathf.Sign(actualTouched.position.x - startPos.x) < 0 && !moving)
                        {
                            // A left move needs x above -2 and a right move needs x below 2, so
                            // from x = 0, once the 0.1 s slide ends at -3 or 3, a second swipe in
                            // the same direction is refused.
                            if (!(transform.position.x <= -2) && allowGoLeft)
                            {
                                first = false;
                                moving = true;
                                updateSwipe(false);
                            }
                        }
                    }
                    if (!(Mathf.Abs(actualTouched.position.y - startPos.y) >= comfortZoneHorizontalSwipe) && !(swipedist <= minSwipeDistance))
                    {
                        if (Mathf.Sign(actualTouched.position.x - startPos.x) > 0 && !moving)
                        {
                            if (!(transform.position.x >= 2) && allowGoRight)
                            {
                                first = false;
                                moving = true;
                                updateSwipe(true);
                            }
                        }
                    }
                    break;
                
                case TouchPhase.Ended:
                    // Acts only if no Moved frame did, for example a quick flick whose Moved
                    // frames were all under 50 pixels but whose release point is 70 pixels away.
                    if (first)
                    {
                        //calculate swipped amount
                        float swipedist1 = (actualTouched.position - startPos).magnitude;
                        //start detection after comfort zone reach
                        if (!(Mathf.Abs(actualTouched.position.x - startPos.x) >= comfortZoneVerticalSwipe) && !(swipedist1 <= minSwipeDistance) && !(Mathf.Abs(actualTouched.position.x - startPos.x) > Mathf.Abs(actualTouched.position.y - startPos.y)))
                        {
                            if (Mathf.Sign(actualTouched.position.y - startPos.y) > 0 && !moving && allowGoUp)
                            {
                                moving = true;
                                if (!jumping)
                                {
                                    if (iRadar != null)
                                    {
                                        iRadar.transform.animation.Play("Jump");
                                    }
                                    StartCoroutine_Auto(jumpObject(transform, transform.position, new Vector3(transform.position.x, transform.position.y + jumpheight, transform.position.z + jumplength), jumptime));
                                    audio.volume = 1;
                                    audio.PlayOneShot(jumpSound);
                                    jumping = true;
                                }
                            }
                        }
                        if (!(Mathf.Abs(actualTouched.position.x - startPos.x) >= comfortZoneVerticalSwipe) && !(swipedist1 <= minSwipeDistance) && !(Mathf.Abs(actualTouched.position.x - startPos.x) > Mathf.Abs(actualTouched.position.y - startPos.y)))
                        {
                            if (Mathf.Sign(actualTouched.position.y - startPos.y) < 0 && !moving)
                            {
                                if (!(transform.position.z <= -3) && allowGoDown)
                                {
                                    moving = true;
                                    hitting = true;
                                    audio.volume = 1;
                                    audio.PlayOneShot(swordSound);
                                    if (iRadar != null)
                                    {
                                        if (rand < 50)
                                        {
                                            iRadar.transform.animation.Play("Attack2");
                                        }
                                        else
                                        {
                                            iRadar.transform.animation.Play("Attack");
                                        }
                                        StartCoroutine_Auto(jumpObject(transform, transform.position, new Vector3(transform.position.x, transform.position.y + attackheight, transform.position.z + attacklength), attacktime));
                                    }
                                }
                            }
                        }
                        if (!(Mathf.Abs(actualTouched.position.y - startPos.y) >= comfortZoneHorizontalSwipe) && !(swipedist1 <= minSwipeDistance))
                        {
                            if (Mathf.Sign(actualTouched.position.x - startPos.x) < 0 && !moving)
                            {
                                if (!(transform.position.x <= -2) && allowGoLeft)
                                {
                                    moving = true;
                                    updateSwipe(false);
                                }
                            }
                        }
                        if (!(Mathf.Abs(actualTouched.position.y - startPos.y) >= comfortZoneHorizontalSwipe) && !(swipedist1 <= minSwipeDistance))
                        {
                            if (Mathf.Sign(actualTouched.position.x - startPos.x) > 0 && !moving)
                            {
                                if (!(transform.position.x >= 2) && allowGoRight)
                                {
                                    moving = true;
                                    updateSwipe(true);
                                }
                            }
                        }
                    }
                    break;
            }
        }
        previousHeight = transform.position.y;
    }
    
    /// <summary>
    /// Sets the swipe thresholds and the motion values: a swipe must be longer than 50 pixels, an
    /// attack raises y by 1 and z by 7 over 0.4 s, and a jump raises y by 4 and z by 8 over 0.3 s.
    /// </summary>
    public virtual void  Main()
    {
        minSwipeDist = 50;
        minSwipeTime = 0;
        minSwipeDistance = 50;
        attacktime = 0.4f;
        attackheight = 1;
        attacklength = 7;
        jumptime = 0.3f;
        jumpheight = 4;
        jumplength = 8;
    }
}
