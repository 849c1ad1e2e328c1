/*
 * A short-lived freezing area. It plays suono on the Player and removes itself after durata
 * seconds. Until then, any collider entering its trigger is sent congelati with tempoCongelamento,
 * which CharacterCon and the enemies use to start their timed freeze.
 */
using UnityEngine;

public class explFreeze : MonoBehaviour {
	public AudioClip suono;
	public float tempoCongelamento = 2f;
	public float durata = 0.2f;
	


	void Start() {
		GameObject.Find("Player").audio.PlayOneShot(suono);
		Destroy(gameObject, durata);
	}


	void OnTriggerEnter(Collider col) {
		Debug.Log ("Ti ho freezato!!");
		col.SendMessage("congelati", tempoCongelamento);
	}
}
