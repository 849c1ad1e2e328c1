/*
 * A shield object that attaches itself under its owning CharacterCon at Start and lives for
 * tempoDiVita seconds, counted in Update, before muori removes it. The fuocoCorda methods grow it,
 * extend its lifetime, add shield points, or flip it between a passive mode and a damaging mode.
 * In passive mode, colliding objects receive miHaiColpito. In damaging mode, they receive colpito
 * and the shield dies.
 */
using UnityEngine;

public class fuoco2 : MonoBehaviour {
	
	public float velocita;
	public CharacterCon padre;
	private float tempoTrascorso;
	
	private Material[] materiali;
	private int indiceMateriali;
	public Material materialeDanno;
	
	private bool danno;
	
	public bool modifico = true;
	public float tempoDiVita = 4.0f;
	
	public int vitaScudo = 1;
	
	void Start () {
		transform.parent = padre.transform;
		padre.createShield();
		materiali = new Material[2];
		materiali[0] = renderer.material;
		materiali[1] = materialeDanno;
	}
	
	void OnCollisionEnter(Collision col){
		if (danno) {
			col.collider.SendMessage("colpito",vitaScudo);
			muori();
		} else {
			col.transform.SendMessage("miHaiColpito",gameObject);
		}
	}
	
	void muori() {
		padre.destroyShield();
		padre.prontoFuoco(gameObject);
		Destroy (gameObject);
	}
	
	void fineModifiche(){
		modifico = false;
	}
	
	/// <summary>
	/// Incoming damage wears the shield down only in passive mode, and any damage beyond its
	/// remaining points passes on to the owner. For example, vitaScudo 1 hit for 3 leaves -2, so
	/// padre.colpito gets 2.
	/// </summary>
	void colpito(int dann) {
		if (!danno) {
			vitaScudo-=dann;
			if (vitaScudo <= 0) {
				muori();
				padre.colpito(-vitaScudo);
			}
		}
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
		tempoDiVita+=2f;
	}
	
	void fuocoCordaDue() {
		padre.audio.pitch+=0.1f;
		padre.audio.PlayOneShot(padre.suonoFuoco2);
		transform.localScale = new Vector3(	transform.localScale.x +0.1f,
												transform.localScale.y+0.1f,
												transform.localScale.z+0.1f);
		vitaScudo++;
	}
	
	void fuocoCordaTre() {
		padre.audio.pitch+=0.1f;
		padre.audio.PlayOneShot(padre.suonoFuoco3);
		transform.localScale = new Vector3(	transform.localScale.x +0.5f,
												transform.localScale.y+0.5f,
												transform.localScale.z+0.5f);
	}
	
	void fuocoCordaQuattro() {
		padre.audio.pitch+=0.1f;
		padre.audio.PlayOneShot(padre.suonoFuoco4);
		indiceMateriali++;
		indiceMateriali=indiceMateriali%2;
		
		renderer.material = materiali[indiceMateriali];
		danno =! danno;
		padre.shield =! padre.shield;
	}
}
