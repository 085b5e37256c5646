/*
 * Shows the saved This_Score value in a text mesh when the object wakes. Then, each frame, it
 * casts a ray from a single touch and loads the loading scene or the Menu scene when the ray hits
 * an object named Play or Home.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class GameOverScreen : MonoBehaviour
{
    private Ray ray;
    public RaycastHit hit;
    public TextMesh guiScore;
    
    public virtual void  Awake()
    {
        guiScore.text = RuntimeServices.op_Addition(string.Empty, PlayerPrefs.GetInt("This_Score"));
    }
    
    public virtual void  Start()
    {
    }
    
    public virtual void  Update()
    {
        // Only exactly one touch counts; with two or more fingers down, nothing is tested.
        if (Input.touchCount == 1)
        {
            ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
            if (Physics.Raycast(ray, out hit))
            {
                Debug.Log(RuntimeServices.op_Addition("GO---", hit.transform.name));
                if (hit.transform.name == "Play")
                {
                    Application.LoadLevel("loading");
                }
                if (hit.transform.name == "Home")
                {
                    Application.LoadLevel("Menu");
                }
            }
        }
    }
    
    public virtual void  Main()
    {
    }
}
