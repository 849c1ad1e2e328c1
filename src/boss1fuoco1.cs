/*
 * A projectile that moves at velocita along world negative x. The first trigger it enters receives
 * colpito(danno), and then the projectile is destroyed.
 */
using UnityEngine;

public class boss1fuoco1 : MonoBehaviour {
	public float velocita = 8;
	public int danno = 1;
	void Start () {
		rigidbody.velocity = new Vector3(-velocita, 0, 0);
	}
	
	void OnTriggerEnter(Collider col) {
		// There is no tag check, so any collider it enters is sent the message.
		col.transform.SendMessage ("colpito", danno);
		Destroy (gameObject);
	}
}
