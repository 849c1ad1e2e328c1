/*
 * A trigger volume that, on every physics step, broadcasts colpito(800) to any Player or Enemy
 * collider inside it and to that collider's children.
 */
using UnityEngine;

public class KillZ : MonoBehaviour {
	void OnTriggerStay(Collider col) {
		if (col.tag == "Player" || col.tag == "Enemy" ) {
			col.BroadcastMessage ("colpito", 800);
		}
	}
}
