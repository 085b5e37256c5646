/*
 * Decides what happens when this object's trigger meets a collider named Bip001 Pelvis while
 * PONMenu.playing is true. If GestureDetection.hitting is false and killed is false, it plays its
 * attack, ends play through the PONMenu flags, clears jumping and fades iRadar into Death. If
 * hitting is true, it sets killed, plays Death and is knocked 20 units forward in z.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Lycancollider : MonoBehaviour
{
    public AudioClip ticSound;
    public AudioClip kickSound;
    public GameObject iRadar;
    /// <summary>
    /// Once set, a later contact without hitting does nothing, so this object can no longer end
    /// play.
    /// </summary>
    public bool killed;
    
    public virtual void  Start()
    {
        killed = false;
    }
    
    public virtual IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
    {
        float t = 0;
        float rate = (1.0f / time);
        while (t < 1.0f)
        {
            t += Time.deltaTime * rate;
            thisTransform.position = Vector3.Lerp(startPos, endPos, t);
            yield return null;
        }
    }
    
    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("LYCON TRIGGER ", gameObject.name), " with "), other.gameObject.name));
        if (other.gameObject.name == "Bip001 Pelvis" && PONMenu.playing)
        {
            if (!GestureDetection.hitting && !killed)
            {
                audio.volume = 1;
                audio.PlayOneShot(kickSound);
                this.gameObject.animation.Play("Attack2");
                this.gameObject.animation.PlayQueued("Idle");
                this.audio.PlayOneShot(ticSound);
                GestureDetection.jumping = false;
                PONMenu.playing = false;
                PONMenu.first = false;
                if (iRadar != null)
                {
                    iRadar.animation.CrossFade("Death", 0.4f);
                }
                // The 1.5-second wait is the last step of the coroutine; nothing runs after it.
                yield return new WaitForSeconds(1.5f);
            }
            else
            {
                if (GestureDetection.hitting)
                {
                    killed = true;
                    audio.volume = 1;
                    audio.PlayOneShot(kickSound);
                    this.audio.PlayOneShot(ticSound);
                    this.gameObject.animation.Play("Death");
                    // When xposcount is 0, the object is knocked to +3 in x, and when it is 2, to
                    // -3; any other value, such as 1, leaves x alone, so it moves only in z.
                    if (UpdaterScript.xposcount == 0)
                    {
                        StartCoroutine_Auto(MoveObject(transform, transform.position, new Vector3(transform.position.x + 3, transform.position.y, transform.position.z + 20), 0.1f));
                    }
                    else
                    {
                        if (UpdaterScript.xposcount == 2)
                        {
                            StartCoroutine_Auto(MoveObject(transform, transform.position, new Vector3(transform.position.x - 3, transform.position.y, transform.position.z + 20), 0.1f));
                        }
                    }
                }
            }
        }
    }
    
    public virtual void  Main()
    {
    }
}
