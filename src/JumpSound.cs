/*
 * Plays the angrySound clip at volume 0.2 once each time GestureDetection.jumping turns from false
 * to true, keeping the last value seen in previousJump.
 */
using System;
using UnityEngine;

[Serializable]
public class JumpSound : MonoBehaviour
{
    public AudioClip angrySound;
    public bool previousJump;
    
    public virtual void  Start()
    {
        audio.clip = this.angrySound;
    }
    
    public virtual void  Update()
    {
        if (GestureDetection.jumping && !previousJump)
        {
            audio.volume = 0.2f;
            audio.Play();
        }
        previousJump = GestureDetection.jumping;
    }
    
    public virtual void  Main()
    {
    }
}
