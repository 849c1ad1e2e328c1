/*
 * A short-lived damage area. On start it plays suono on the Player, bursts a particle copy sized
 * by its x scale and removes itself after durata seconds. Until then, any collider entering its
 * trigger receives colpito(danno).
 */
using UnityEngine;

public class expl : MonoBehaviour {
	public int danno;
	public ParticleSystem ps;
	public AudioClip suono;
	public float durata = 0.2f;
	void Start() {
		GameObject.Find("Player").audio.PlayOneShot(suono);
		// The cast truncates: scale 1 gives 1.5, then 1, so 50 particles; scale 2 gives 3, so 150;
		// any scale under about 0.67 gives 0.
		int N = 50 * (int)(transform.localScale.x*1.5);

		ParticleSystem tmp = Instantiate(ps,transform.position,transform.rotation) as ParticleSystem;
		tmp.Emit (N);
		// The particle copy is detached and destroyed after 8 s, so it can outlive the explosion
		// object.
		tmp.transform.parent = null;
		Destroy(tmp.gameObject, 8f);
	
		Destroy(gameObject, durata);
	}
	

	void OnTriggerEnter(Collider col) {
		col.SendMessage("colpito", danno);

	}
}
