/*
 * A turret that, while not frozen and within 50 units of the player on x, spawns sparo at POF
 * every tempoDiFuoco seconds. colpito counts vita down and destroys it with particles and sound at
 * zero, and congelati halts firing and the fire animation.
 */
using UnityEngine;
using System.Collections;

public class Enemyco3 : MonoBehaviour {
	public AudioClip espSuono;
	public int vita = 5;
	public float tempoDiFuoco = 1f;
	public Animation an;
	public GameObject sparo;
	float tempoTrascorso;
	public ParticleSystem ps;
	RaycastHit colpitoDalRaggio;
	public GameObject POF;
	GameObject player;
	bool frozen = false, partito = false;

	void Start () {
		ps = (ParticleSystem)GameObject.Find("esplosione").GetComponent("ParticleSystem");
		player = GameObject.Find ("Player");
	}
	
	void Update () {
		if (frozen == false) {
				// The window is 100 units wide on x; for a player at x 20, turrets between -30 and
				// 70 fire.
				if (transform.position.x >= player.transform.position.x - 50) {
						if (transform.position.x <= player.transform.position.x + 50) {
								// The timer advances only while in range and keeps its value while
								// the player is out of range.
								tempoTrascorso += Time.deltaTime;
								if (tempoTrascorso >= tempoDiFuoco) {
										tempoTrascorso = 0;
										// The shot takes the turret's own rotation, not POF's.
										Instantiate (sparo, POF.transform.position, transform.rotation);
								}
						}
				}
		}

	}

	/// <summary>
	/// With the default vita 5, five hits of 1 destroy it.
	/// </summary>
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

	IEnumerator congelati(float tempo) {
		frozen = true;
		BroadcastMessage("freeze");
		// Speed 0 holds the fire animation in place until the freeze ends.
		an["fire"].speed=0;
		yield return new WaitForSeconds (tempo);
		an["fire"].speed=1;
		frozen = false;
		BroadcastMessage("unfreeze");
	}
}
