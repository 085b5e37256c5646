/*
 * Schedules its object's destruction lifeTime seconds after Awake (60 by default), but only when
 * the object starts with z above 1050.
 */
using System;
using UnityEngine;

[Serializable]
public class Killer : MonoBehaviour
{
    public float lifeTime;
    
    public Killer()
    {
        lifeTime = 60f;
    }
    
    public virtual void  Awake()
    {
        if (!(gameObject.transform.position.z <= 1050))
        {
            Destroy(gameObject, lifeTime);
            Debug.Log("Killing " + gameObject.name + "  " + lifeTime);
        }
    }
    
    public virtual void  Main()
    {
    }
}
