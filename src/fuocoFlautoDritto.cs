/*
 * A projectile moving along its forward axis at velocita. Hitting Terrain, reaching tempoDiVita
 * seconds, or receiving miHaiColpito destroys it; miHaiColpito first broadcasts colpito with danno
 * to the given object.
 */
using UnityEngine;

public class fuocoFlautoDritto : MonoBehaviour {
	public float velocita=6.0f;
	public int danno=1;
	
	public float tempoDiVita=6.0f;
	// Use this for initialization
	void Start () {
		rigidbody.velocity=transform.forward*velocita;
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
