/*
 * A lobbed projectile. One force applied on spawn pushes it up twice as hard as sideways, with the
 * sideways direction chosen by its y rotation. Any collision spawns esplosione and destroys it.
 */
using UnityEngine;

public class FuocoTromba : MonoBehaviour {
	public GameObject esplosione;
	public float forza = 100;

	void Start() {
		// Below 180 it goes toward negative x; forza 100 at y 90 gives a force of (-100, 200, 0).
		if(transform.rotation.eulerAngles.y < 180) {
			rigidbody.AddForce(new Vector3(-forza, forza*2, 0));
		}
		else {
			rigidbody.AddForce(new Vector3(forza, forza*2, 0));
		}
	}

	public void OnCollisionEnter() {
		Instantiate(esplosione, transform.position, transform.rotation);
		Destroy(gameObject);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
