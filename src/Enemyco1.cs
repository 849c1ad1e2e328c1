/*
 * A patrolling enemy. Each frame, unless frozen, it casts a short ray downward from a point just
 * ahead of it, limited to layer 10, and turns 180° when the ray finds nothing; it then sets its
 * velocity along its right axis. Side collisions also turn it around. colpito removes vita and
 * destroys it with particles and sound at zero, and congelati pauses both its movement and its
 * walk animation.
 */
using UnityEngine;
using System.Collections;

public class Enemyco1 : MonoBehaviour {
	public AudioClip espSuono;
	public int vita = 4;
	RaycastHit colpitoDalRaggio;
	public float velocita = 5;
	public Animation anim;
	[HideInInspector]
	int layerMask;
	public ParticleSystem ps;
	bool frozen = false;
	// Use this for initialization
	void Start () {
		ps = (ParticleSystem)GameObject.Find("esplosione").GetComponent("ParticleSystem");
		// Mask bit for layer 10 only, used by the edge probe.
		layerMask = 1<<10;
	}
	
	void Update () {
		if(frozen==false) {
			// The ray starts 1 unit along right and 0.5 up and is 1 long, so it checks for ground
			// just ahead in the direction of travel.
			Physics.Raycast(transform.position+transform.right*1+transform.up*0.5f, Vector3.down, out colpitoDalRaggio, 1, layerMask);
			if (colpitoDalRaggio.transform == null) {
					transform.Rotate (new Vector3 (0, 180, 0));
			}
			rigidbody.velocity = transform.right*velocita;
		}
	}

	void OnCollisionEnter(Collision col) {
		// A contact whose first normal is Vector3.up, such as landing on top, and hits tagged
		// Weapon do not turn it around.
		if (frozen==false && col.transform.tag!="Weapon" && col.contacts[0].normal != Vector3.up) {
			transform.Rotate(new Vector3(0,180,0));
		}
	}

	void colpito(int danno) {
		vita -= danno;
		if (vita <= 0) {
			ps.transform.position = transform.position;
			ps.Emit(100);
			GameObject.Find("Player").audio.PlayOneShot(espSuono);
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Sends colpito(1) to whatever object touched it.
	/// </summary>
	public void miHaiColpito(GameObject colpito) {
				colpito.SendMessage ("colpito", 1);
		}

	IEnumerator congelati(float tempo) {
		frozen = true;
		// Velocity is zeroed once; Update skips movement while frozen, so it stays still until it
		// is released.
		rigidbody.velocity = Vector3.zero;
		anim["walk"].speed = 0;
		BroadcastMessage("freeze");
		yield return new WaitForSeconds (tempo);
		frozen = false;
		anim["walk"].speed = 1;
		BroadcastMessage("unfreeze");
	}
}
