/*
 * A turret that, while not frozen and while its renderer is visible, keeps turning toward a point
 * one unit above the player at z 0 and spawns sparo every tempoDiFuoco seconds. Damage, contact
 * and freeze behave as in the other turret.
 */
using UnityEngine;
using System.Collections;

public class Enemyco6 : MonoBehaviour {
	public AudioClip espSuono;
	public int vita = 5;
	public float tempoDiFuoco = 1f;
	public GameObject sparo;
	float tempoTrascorso;
	public ParticleSystem ps;
	GameObject player;
	bool frozen = false;

	void Start () {
		ps = (ParticleSystem)GameObject.Find("esplosione").GetComponent("ParticleSystem");
		player = GameObject.Find ("Player");
	}
	
	void Update () {
		if (frozen == false && renderer.isVisible) {
			tempoTrascorso += Time.deltaTime;
			transform.LookAt(new Vector3(player.transform.position.x, player.transform.position.y + 1, 0));
							if (tempoTrascorso >= tempoDiFuoco) {
									tempoTrascorso = 0;
									// Shots spawn at the turret's own position with its aimed
									// rotation.
									Instantiate (sparo, transform.position, transform.rotation);
							}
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

	public void miHaiColpito(GameObject colpito) {
		colpito.SendMessage ("colpito", 1);
	}

	/// <summary>
	/// While frozen, neither the aim nor the timer update; the timer resumes from its stored value.
	/// </summary>
	IEnumerator congelati(float tempo) {
		frozen = true;
		BroadcastMessage("freeze");
		yield return new WaitForSeconds (tempo);
		frozen = false;
		BroadcastMessage("unfreeze");
	}
}
