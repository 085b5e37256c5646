/*
 * Enables the Guiscript component only while pause1.tuting is true, checking every frame; Start
 * turns it off first, so it stays off until the flag is read.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Controller : MonoBehaviour
{
    public GUITouchScrollJS Guiscript;
    private Ray ray;
    public RaycastHit hit;
    
    public virtual void  Start()
    {
        Guiscript.enabled = false;
    }
    
    public virtual void  Update()
    {
        if (pause1.tuting)
        {
            Guiscript.enabled = true;
        }
        else
        {
            Guiscript.enabled = false;
        }
    }
    
    public virtual void  Main()
    {
    }
}
