/*
 * A lobbed boss shot. It works like FuocoTromba but pushes up three times as hard as sideways,
 * then explodes and destroys itself on any collision.
 */
using UnityEngine;

public class MombaBoss2 : MonoBehaviour {
	public GameObject esplosione;
	public float forza = 100;

	void Start() {
		// forza 100 at y 270 gives a force of (100, 300, 0).
		if(transform.rotation.eulerAngles.y < 180) {
			rigidbody.AddForce(new Vector3(-forza, forza*3, 0));
		}
		else {
			rigidbody.AddForce(new Vector3(forza, forza*3, 0));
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
