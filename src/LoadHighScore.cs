/*
 * Writes the stored Lion_Score integer, or 0 if none is saved, into this object's GUIText at
 * start.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class LoadHighScore : MonoBehaviour
{
    public virtual void  Start()
    {
        gameObject.guiText.text = RuntimeServices.op_Addition(string.Empty, PlayerPrefs.GetInt("Lion_Score"));
    }
    
    public virtual void  Update()
    {
    }
    
    public virtual void  Main()
    {
    }
}
