/*
 * A projectile fired along its local right axis at velocita that explodes on any collision, on
 * fuocoCordaDue, or after tempoDiVita seconds. On exploding, it spawns the normal or freezing
 * explosion scaled by grandezzaEsplosione and calls padre.prontoFuoco. Each fuocoCorda method
 * raises the owner's audio pitch, plays a sound, and forwards the same message by name to schiavo1
 * and schiavo2 when they are assigned, so the linked objects get the same command.
 */
using UnityEngine;

public class fuoco4 : MonoBehaviour {

	
	public float danno;
	public float velocita;
	private float tempoTrascorso;
	
	public Material materialeCongelamento;
	public GameObject esplosioneCongelamento;
	public GameObject esplosione;
	public CharacterCon padre;
	
	private Material[] materiali;
	private int indiceMateriali;
	
	/// <summary>
	/// Optional linked objects; null slots are skipped, so the shot works with zero, one or two of
	/// them.
	/// </summary>
	public GameObject schiavo1;
	public GameObject schiavo2;
	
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
		if(schiavo1!=null) schiavo1.SendMessage("fuocoCordaUno");
		if(schiavo2!=null) schiavo2.SendMessage("fuocoCordaUno");
		transform.localScale = new Vector3(	transform.localScale.x +0.1f,
												transform.localScale.y+0.1f,
												transform.localScale.z+0.1f);
		grandezzaEsplosione +=0.2f;
	}
	
	void fuocoCordaDue() {
		padre.audio.pitch+=0.1f;
		padre.audio.PlayOneShot(padre.suonoFuoco2);
		// The linked objects are messaged first, ahead of this object's own muori.
		if(schiavo1!=null) schiavo1.SendMessage("fuocoCordaDue");
		if(schiavo2!=null) schiavo2.SendMessage("fuocoCordaDue");
		muori();
	}
	
	void fuocoCordaTre() {
		padre.audio.pitch+=0.1f;
		padre.audio.PlayOneShot(padre.suonoFuoco3);
		if(schiavo1!=null) schiavo1.SendMessage("fuocoCordaTre");
		if(schiavo2!=null) schiavo2.SendMessage("fuocoCordaTre");
		rigidbody.useGravity = true;
	}
	
	void fuocoCordaQuattro() {
		padre.audio.pitch+=0.1f;
		padre.audio.PlayOneShot(padre.suonoFuoco4);
		if(schiavo1!=null) schiavo1.SendMessage("fuocoCordaQuattro");
		if(schiavo2!=null) schiavo2.SendMessage("fuocoCordaQuattro");
		// Index mod 2 alternates the Start material and materialeCongelamento, while tiFreezo
		// picks the matching explosion prefab in muori.
		indiceMateriali++;
		indiceMateriali=indiceMateriali%2;
		
		renderer.material = materiali[indiceMateriali];
		tiFreezo =! tiFreezo;
	}
	
}
