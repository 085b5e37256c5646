using UnityEngine;

[System.Serializable]
public class back : MonoBehaviour {
	
	// Use this for initialization
	public void Start () {
	}
	
	// Update is called once per frame
	public void Update () {
		// Android back arrives as Escape; quits only when PONMenu.home and not pause1.tuting.
		if(Input.GetKey(KeyCode.Escape) && PONMenu.home && !pause1.tuting)
			Application.Quit();
	}
}
