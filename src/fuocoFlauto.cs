/*
 * A slow projectile sent along its negative right axis. It is destroyed on hitting Terrain, after
 * tempoDiVita seconds, or when miHaiColpito arrives, which first broadcasts colpito with danno to
 * the given object.
 */
using UnityEngine;

public class fuocoFlauto : MonoBehaviour {
	public float velocita=4.0f;
	public int danno=1;
	public float velocitaOscillazione=10.0f;
	public float tempoDiVita=10.0f;
	// Use this for initialization
	void Start () {
		rigidbody.velocity=-transform.right*velocita;
		Destroy(gameObject,tempoDiVita);
	}

	// Update is called once per frame
	void Update () {
		
	}
	
	void miHaiColpito(GameObject col){
		col.BroadcastMessage("colpito",danno);
		Destroy(this.gameObject);
	}
	
	void OnCollisionEnter(Collision col){
		if (col.transform.tag == "Terrain") {
			Destroy (gameObject);
		}
	}
}
