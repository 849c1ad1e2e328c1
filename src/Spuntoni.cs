using UnityEngine;

public class Spuntoni : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Touching the spikes deals 1 damage each step; the player's blink window limits how often it
	/// lands.
	/// </summary>
	void OnTriggerStay(Collider col) {
		if (col.tag == "Player") {
			col.collider.SendMessage("colpito", 1);
		}
	}
}
