/*
 * The slot-one shot. It flies along its right axis at velocita and ends either on any collision,
 * after sending colpito(danno), or after tempoDiVita seconds. Ending calls padre.prontoFuoco, so
 * the player can fire again. While it is alive, CharacterCon forwards key presses as
 * fuocoCordaUno..fuocoCordaQuattro; each one raises padre's pitch by 0.1, plays that slot's sound,
 * and then grows the shot, turns it or speeds it up.
 */
using UnityEngine;

public class fuoco1 : MonoBehaviour {
	public int danno;
	public float velocita;
	float tempoTrascorso;
	public CharacterCon padre;
	public bool modifico = true;
	public float tempoDiVita = 4f;
	// Use this for initialization
	void Start () {
		rigidbody.velocity = transform.right*velocita;
	}

	void OnCollisionEnter(Collision col) {
		col.collider.SendMessage("colpito", danno);
		muori ();

	}

	void muori() {
		// padre is set by CharacterCon right after Instantiate, and this tells it the current shot
		// has ended.
		padre.prontoFuoco(gameObject);
		Destroy(gameObject);
	}
	
	public void fineModifiche(){

	}

	
	// Update is called once per frame
	void Update () {
		tempoTrascorso += Time.deltaTime;
		// With the default of 4, the shot ends on the first frame after 4 seconds have
		// accumulated.
		if (tempoTrascorso>tempoDiVita) {
			muori();
		}
	}

	public void fuocoCordaUno() {
		padre.audio.pitch += 0.1f;
		padre.audio.PlayOneShot(padre.suonoFuoco1);
		// Each press adds 0.1 on every axis and one point of danno, so scale 1 becomes 1.1 and
		// then 1.2.
		transform.localScale = new Vector3 (transform.localScale.x+0.1f, transform.localScale.y+0.1f, transform.localScale.z+0.1f);
		danno++;
	}

	public void fuocoCordaDue() {
		padre.audio.pitch += 0.1f;
		padre.audio.PlayOneShot(padre.suonoFuoco2);
		// Turns 90° about z and re-aims at the base velocita, so an earlier 1.5 boost is lost: a
		// speed of 15 returns to 10.
		transform.Rotate (new Vector3(0,0,90));
		rigidbody.velocity = transform.right*velocita;
	}

	public void fuocoCordaTre() {
		padre.audio.pitch += 0.1f;
		padre.audio.PlayOneShot(padre.suonoFuoco3);
		// Multiplies the current velocity, so repeats compound: 10 becomes 15 and then 22.5.
		rigidbody.velocity = rigidbody.velocity*1.5f;
	}

	public void fuocoCordaQuattro() {
		padre.audio.pitch += 0.1f;
		padre.audio.PlayOneShot(padre.suonoFuoco4);
		// The opposite turn to fuocoCordaDue; pressing both restores the original heading.
		transform.Rotate (new Vector3(0,0,-90));
		rigidbody.velocity = transform.right*velocita;
	}
}
