/*
 * A level goal. When a Player-tagged collider enters, it writes LEVEL COMPLETE!!! through the
 * scene's WriteOnScreen, passes the next level index and destroys itself.
 */
using UnityEngine;

public class corda : MonoBehaviour {

	void OnTriggerEnter(Collider col) {
		if (col.transform.tag == "Player") {
			Debug.Log("diocristo");
			WriteOnScreen wos = (WriteOnScreen) GameObject.Find("scrivi").GetComponent ("WriteOnScreen");
			// This is the next scene index in build order, whereas CharacterCon.muori passes the
			// current one.
			wos.livello = Application.loadedLevel+1;
			wos.Write ("LEVEL COMPLETE!!!");
			Destroy(gameObject);
		}
	}
}
