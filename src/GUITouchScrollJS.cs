using System;
using UnityEngine;

/// <summary>
/// The tutorial scroll. Controller enables it only while pause1.tuting: while enabled it shows its
/// object's GUI element, and a one-finger drag moves the object up or down with the finger.
/// </summary>
[Serializable]
public class GUITouchScrollJS : MonoBehaviour
{
    public virtual void  OnEnable()
    {
        gameObject.guiElement.enabled = true;
    }
    
    public virtual void  OnDisable()
    {
        gameObject.guiElement.enabled = false;
    }
    
    public virtual void  Update()
    {
        if (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Moved)
        {
            transform.Translate(new Vector3(0, Input.GetTouch(0).deltaPosition.y, 0));
        }
    }
}
