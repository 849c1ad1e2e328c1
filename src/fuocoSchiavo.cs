/*
 * A linked projectile with no owner reference: it flies along its local right axis and explodes on
 * collision, on fuocoCordaDue, or after tempoDiVita seconds. It reacts to the fuocoCorda methods
 * without sound or pitch changes. muori spawns the explosion chosen by tiFreezo, scaled by
 * grandezzaEsplosione.
 */
using UnityEngine;

public class fuocoSchiavo : MonoBehaviour {

	public float danno;
	public float velocita;
	private float tempoTrascorso;
	
	public Material materialeCongelamento;
	public GameObject esplosioneCongelamento;
	public GameObject esplosione;
	
	private Material[] materiali;
	private int indiceMateriali;
	
	private bool tiFreezo;
	
	public bool modifico = true;
	public float tempoDiVita = 4.0f;

	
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
		transform.localScale = new Vector3(	transform.localScale.x +0.1f,
												transform.localScale.y+0.1f,
												transform.localScale.z+0.1f);
		// Each call grows the body by 0.1 per axis and the explosion multiplier by 0.2, so three
		// calls give 1.6.
		grandezzaEsplosione +=0.2f;
	}
	
	void fuocoCordaDue() {
		muori();
	}
	
	void fuocoCordaTre() {
		rigidbody.useGravity = true;
	}
	
	void fuocoCordaQuattro() {
		// Two calls bring the index back to 0, restoring the Start material and turning freezing
		// off.
		indiceMateriali++;
		indiceMateriali=indiceMateriali%2;
		
		renderer.material = materiali[indiceMateriali];
		tiFreezo =! tiFreezo;
	}
}
