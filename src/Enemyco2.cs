/*
 * A homing charger. Until it is launched or frozen, it aims at a point one unit above the player
 * at z 0 and raycasts forward up to distance; when the first collider hit is tagged Player, it
 * launches once along its forward axis at velocita. Any collision calls colpito(2), which spawns
 * esplosione and destroys it.
 */
using UnityEngine;
using System.Collections;

public class Enemyco2 : MonoBehaviour {
	public GameObject esplosione;
	RaycastHit colpitoDalRaggio;
	GameObject player;
	public float velocita = 10;
	int layerMask;
	public float distance = 6;
	bool frozen = false, partito = false;

	// Use this for initialization
	void Start () {
		layerMask = 1<<8;
		player = GameObject.Find ("Player");
	}
	
	void Update () {
		if(frozen==false && partito==false) {
			transform.LookAt(new Vector3(player.transform.position.x, player.transform.position.y+1, 0));
			// The raycast uses no mask, so anything between it and the player blocks the launch.
			if(Physics.Raycast(transform.position, transform.forward, out colpitoDalRaggio, distance) && colpitoDalRaggio.transform.tag == "Player") {
				rigidbody.velocity = transform.forward*velocita;
				partito = true;
			}
		}
	}

	void OnCollisionEnter() {
		colpito(2);
	}

	/// <summary>
	/// Any positive danno destroys it; zero or negative values are ignored.
	/// </summary>
	void colpito(int danno) {
		if (danno > 0) {
					Instantiate (esplosione, transform.position, transform.rotation);
					Destroy (gameObject);
		}
	}

	IEnumerator congelati(float tempo) {
		frozen = true;
		BroadcastMessage("freeze");
		// The velocity is stored and restored after the freeze, so a charge already launched
		// continues.
		Vector3 vel = rigidbody.velocity;
		rigidbody.velocity = Vector3.zero;
		yield return new WaitForSeconds (tempo);
		rigidbody.velocity = vel;
		frozen = false;
		BroadcastMessage("unfreeze");
	}
}
