/*
 * A projectile launched along its local right axis at velocita that explodes on any collision, on
 * fuocoCordaDue, or once tempoDiVita seconds have passed. muori spawns the normal or the freezing
 * explosion prefab, scaled by grandezzaEsplosione, then calls padre.prontoFuoco and destroys
 * itself. Each fuocoCorda method raises the owner's audio pitch by 0.1 and plays a sound before
 * its own effect.
 */
using UnityEngine;

public class fuoco3 : MonoBehaviour {

	
	public float danno;
	public float velocita;
	private float tempoTrascorso;
	
	public Material materialeCongelamento;
	public GameObject esplosioneCongelamento;
	public GameObject esplosione;
	public CharacterCon padre;
	
	private Material[] materiali;
	private int indiceMateriali;
	
	private bool tiFreezo;
	
	public bool modifico = true;
	public float tempoDiVita = 4.0f;
	
	/// <summary>
	/// Multiplier on the spawned explosion's scale; each fuocoCordaUno adds 0.2, so two calls give
	/// 1.4 times the prefab size.
	/// </summary>
	private float grandezzaEsplosione = 1.0f;
	
	void Start () {
		rigidbody.velocity=transform.right*velocita;
		materiali = new Material[2];
		materiali[0] = renderer.material;
		materiali[1] = materialeCongelamento;
	}
	
	void OnCollisionEnter(Collision col){
		muori();
	}
	
	void muori() {
		if(!tiFreezo) {
			GameObject fuocoClone =
			Instantiate(esplosione, transform.position, transform.rotation) as GameObject;
			fuocoClone.transform.localScale = fuocoClone.transform.localScale*grandezzaEsplosione;
		} else {
			GameObject fuocoClone =
			Instantiate(esplosioneCongelamento, transform.position, transform.rotation) as GameObject;
			fuocoClone.transform.localScale = fuocoClone.transform.localScale*grandezzaEsplosione;
		}
		
		padre.prontoFuoco(gameObject);
		Destroy (gameObject);
	}
	
	void fineModifiche(){
		modifico = false;
	}
	
	void Update () {
		tempoTrascorso += Time.deltaTime;
		if(tempoTrascorso >  tempoDiVita) {
			muori();
		}
	}
	
	void fuocoCordaUno() {
		padre.audio.pitch+=0.1f;
		padre.audio.PlayOneShot(padre.suonoFuoco1);
		transform.localScale = new Vector3(	transform.localScale.x +0.1f,
												transform.localScale.y+0.1f,
												transform.localScale.z+0.1f);
		grandezzaEsplosione +=0.2f;
	}
	
	void fuocoCordaDue() {
		padre.audio.pitch+=0.1f;
		padre.audio.PlayOneShot(padre.suonoFuoco2);
		muori();
	}
	
	void fuocoCordaTre() {
		padre.audio.pitch+=0.1f;
		padre.audio.PlayOneShot(padre.suonoFuoco3);
		rigidbody.useGravity = true;
	}
	
	void fuocoCordaQuattro() {
		padre.audio.pitch+=0.1f;
		padre.audio.PlayOneShot(padre.suonoFuoco4);
		// The index alternates between 0 and 1, switching between the material captured in Start
		// and materialeCongelamento in step with tiFreezo.
		indiceMateriali++;
		indiceMateriali=indiceMateriali%2;
		
		renderer.material = materiali[indiceMateriali];
		tiFreezo =! tiFreezo;
	}
}
