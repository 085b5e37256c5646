/*
 * Calls a 0.2-second cross-fade to the Walk animation on every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class GameOverAnimation : MonoBehaviour
{
    public virtual void  Start()
    {
    }
    
    public virtual void  Update()
    {
        gameObject.animation.CrossFade("Walk", 0.2f);
    }
    
    public virtual void  Main()
    {
    }
}
