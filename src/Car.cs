/*
 * Moves its object backward each frame at carSpeed units per second while its x position is below
 * 5; Main sets carSpeed to 50.
 */
using System;
using UnityEngine;

[Serializable]
public class Car : MonoBehaviour
{
    public float carSpeed;
    
    public virtual void  Start()
    {
    }
    
    public virtual void  Update()
    {
        if (!(transform.position.x >= 5))
        {
            transform.Translate(Vector3.back * Time.deltaTime * carSpeed);
        }
    }
    
    public virtual void  Main()
    {
        carSpeed = 50;
    }
}
