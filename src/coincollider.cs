using UnityEngine;

[System.Serializable]
public class coincollider : MonoBehaviour
{
	public GUIText coinscore;
	
	public void OnTriggerEnter(Collider other) {
    
    	// Only the runner's pelvis collects, and only during play.
    	if (other.gameObject.name  == "Bip001 Pelvis" && PONMenu.playing)
    	{
			UpdaterScript.coincount++;
			coinscore.text = UpdaterScript.coincount + "";
			Destroy(gameObject);
    	}
	}
}
