/*
 * Drives the player's four fire skills, damage, healing, freezing and death. Update either
 * launches a new shot when idle (spawning that slot's prefab and starting its cooldown coroutine)
 * or, while a shot is in flight, forwards Q/W/E/R to that shot through SendMessage and counts the
 * changes until numeroModifiche is reached or Tab forces it. A shot ends the in-flight phase early
 * by calling prontoFuoco with itself. colpito, curato and congelati are reached by messages from
 * other objects. ioRecupero opens a timed window in which raggiabile is false and layers 8 and 9
 * stop colliding.
 */
using UnityEngine;
using System.Collections;

public class CharacterCon : MonoBehaviour {
	/// <summary>
	/// corda1..corda4 gate which keys can launch or modify a shot, and Start greys out the HUD slot
	/// of each one that is false.
	/// </summary>
	public bool corda1 = true;
	public bool corda2 = false;
	public bool corda3 = false;
	public bool corda4= false;
	public int livello;
	public AudioClip espSuono;
	/// <summary>
	/// While false, the next key press launches a new shot; while true, key presses modify
	/// colpoInModifica instead. It is cleared by reaching numeroModifiche or by prontoFuoco.
	/// </summary>
	bool firing = false;
	public float tempoRecupero = 2f;
	public GameObject fuoco1prefab;
	public GameObject puntoDiFuoco1;
	public float coolDownFire1 = 1f;
	public AudioClip suonoFuoco1;
	public GameObject fuoco2prefab;
	public GameObject puntoDiFuoco2;
	public float coolDownFire2 = 15f;
	public AudioClip suonoFuoco2;
	public GameObject fuoco3prefab;
	public GameObject puntoDiFuoco3;
	public float coolDownFire3 = 8f;
	public AudioClip suonoFuoco3;
	public GameObject fuoco4prefab;
	public GameObject fuocoSchiavoPrefab;
	public GameObject puntoDiFuoco41;
	public GameObject puntoDiFuoco42;
	public GameObject puntoDiFuoco43;
	public float coolDownFire4 = 14f;
	public AudioClip suonoFuoco4;
	public AudioClip interrupt;
	public Material materialeCongelamento;
	/// <summary>
	/// With the default 4, the fourth counted key press after a launch ends the in-flight phase,
	/// plays interrupt and lets the player fire again.
	/// </summary>
	public int numeroModifiche = 4;
	int modificheAttuali = 0;
	/// <summary>
	/// Only curato clamps to this; damage has no lower clamp and simply calls muori at zero or
	/// below.
	/// </summary>
	int vitaMax = 9;
	/// <summary>
	/// Each flag is true once its slot's cooldown has finished; the matching coolDown coroutine
	/// clears it and sets it again.
	/// </summary>
	bool f1 = true, f2 = true, f3 = true, f4 = true;
	bool frozen = false;
	/// <summary>
	/// Set false for tempoRecupero seconds by ioRecupero, which blocks damage in colpito and stops
	/// the downward enemy probe in Update.
	/// </summary>
	public bool raggiabile = true; 
	public int vita = 3;
	public bool shield = false;
	public HUD interfaccia;
	/// <summary>
	/// The shot spawned last; it receives the modification messages and is compared against the
	/// caller in prontoFuoco.
	/// </summary>
	GameObject colpoInModifica;

	RaycastHit RayHit;

	void Start() {
		// HUD slot indices 0 to 3 match corda1..corda4 and coolDown1..coolDown4.
		if (!corda1) {
						interfaccia.disableSkill (0);
				} 
		if (!corda2) {
			interfaccia.disableSkill (1);
		}
		if(!corda3) {
			interfaccia.disableSkill (2);
		}
		if(!corda4) {
			interfaccia.disableSkill (3);
		}

		// Kept so muori can hand it to WriteOnScreen when showing GAME OVER.
		livello = Application.loadedLevel;
		// These settings are global to the physics engine and stay until changed; ioRecupero
		// toggles the 8/9 pair separately.
		Physics.IgnoreLayerCollision(8, 8);
		Physics.IgnoreLayerCollision(11, 8);
		Physics.IgnoreLayerCollision(11, 10);
		Physics.IgnoreLayerCollision(11, 11);
		Physics.IgnoreLayerCollision(12, 8);
		Physics.IgnoreLayerCollision(12, 11);
		Physics.IgnoreLayerCollision(12, 12);
		Physics.IgnoreLayerCollision(13, 9);
		Physics.IgnoreLayerCollision(13, 13);
		Physics.IgnoreLayerCollision(14, 14);
		Physics.IgnoreLayerCollision(14, 13);
		Physics.IgnoreLayerCollision(14, 12);
		Physics.IgnoreLayerCollision(14, 9);
	}

	 // Update is called once per frame
	void Update () {
		// frozen blocks both launching and modifying. The else-if chain handles at most one key
		// per frame, with priority Q, W, E, R.
		if (!firing && !frozen) {
			if(Input.GetKeyDown(KeyCode.Q) && corda1==true && f1==true) {
				firing = true;
				// Pitch goes back to 1 because each modification raises padre.audio.pitch by 0.1
				// (see fuoco1); after three modifications it is 1.3 until the next launch.
				audio.pitch = 1f;
				fuocoCordaUno(); 
				// The cooldown starts at launch, so it runs at the same time as the modification
				// phase.
				StartCoroutine("coolDown1");
			}
			
			else if(Input.GetKeyDown(KeyCode.W) && corda2==true && f2==true) {
				firing = true; 
				audio.pitch = 1f; 
				fuocoCordaDue ();
				StartCoroutine ("coolDown2");
			}

			else if(Input.GetKeyDown(KeyCode.E) && corda3==true && f3==true) {
				firing = true; 
				audio.pitch = 1f; 
				fuocoCordaTre ();
				StartCoroutine ("coolDown3");
			}

			else if(Input.GetKeyDown(KeyCode.R) && corda4==true && f4==true) {
				firing = true;
				audio.pitch = 1f; 
				fuocoCordaQuattro ();
				StartCoroutine ("coolDown4");
			}
		}

		else if (firing && !frozen) {
			// Modifying checks only corda1..corda4, not f1..f4, so a slot still on cooldown can
			// modify the current shot.
			if(Input.GetKeyDown(KeyCode.Q) && corda1==true) {
				colpoInModifica.SendMessage("fuocoCordaUno");
				modificheAttuali++;
				Debug.Log(modificheAttuali);
			}

			else if(Input.GetKeyDown(KeyCode.W) && corda2==true) {
				colpoInModifica.SendMessage("fuocoCordaDue");
				modificheAttuali++;
				Debug.Log(modificheAttuali);
			}
			
			else if(Input.GetKeyDown(KeyCode.E) && corda3==true) {
				colpoInModifica.SendMessage("fuocoCordaTre");
				modificheAttuali++;
				Debug.Log(modificheAttuali);
			}
			
			else if(Input.GetKeyDown(KeyCode.R) && corda4==true) {
				colpoInModifica.SendMessage("fuocoCordaQuattro");
				modificheAttuali++;
				Debug.Log(modificheAttuali);
			}
			
			else if(Input.GetKeyDown(KeyCode.Tab)) {
				// Setting the counter to the limit makes the check below end the phase in this
				// same frame.
				modificheAttuali = numeroModifiche;
				Debug.Log(modificheAttuali);
			}

			// Example with numeroModifiche 4: after launching, Q, W and E raise the counter to 3,
			// and R makes it 4, which plays interrupt, resets it to 0 and clears firing.
			if(modificheAttuali>=numeroModifiche) {
				audio.PlayOneShot(interrupt);
				modificheAttuali = 0;
				firing = false; 
			}
		}

				// While raggiabile, a ray of 0.2 units is cast down from the player. If it hits an
				// Enemy, that enemy gets miHaiColpito with the player; the enemies shown answer by
				// sending colpito(1) back to the player.
				if (raggiabile == true) {
						Physics.Raycast (transform.position, Vector3.down, out RayHit, 0.2f);
		
						// A miss leaves RayHit.transform null.
						if (RayHit.transform != null) {
								if (RayHit.transform.tag == "Enemy") {
										RayHit.transform.SendMessage ("miHaiColpito", gameObject);
								}
						}
				}
	}

	/// <summary>
	/// Each launch plays its sound, spawns its prefab at its fire point and sets the shot's padre,
	/// so the shot can call prontoFuoco and read the sound clips.
	/// </summary>
	void fuocoCordaUno() {
		audio.PlayOneShot(suonoFuoco1);
		colpoInModifica = Instantiate(fuoco1prefab, puntoDiFuoco1.transform.position, puntoDiFuoco1.transform.rotation) as GameObject;
		// The string lookup with an as-cast yields null if the spawned prefab lacks that
		// component.
		fuoco1 colpo = colpoInModifica.GetComponent("fuoco1") as fuoco1;
		colpo.padre = this;
	}

	void fuocoCordaDue() {
		audio.PlayOneShot(suonoFuoco2);
		colpoInModifica = Instantiate(fuoco2prefab, puntoDiFuoco2.transform.position, puntoDiFuoco2.transform.rotation) as GameObject;
		fuoco2 colpo = colpoInModifica.GetComponent("fuoco2") as fuoco2;
		colpo.padre = this;
	}

	void fuocoCordaTre() {
		audio.PlayOneShot(suonoFuoco3);
		colpoInModifica = Instantiate (fuoco3prefab, puntoDiFuoco3.transform.position, puntoDiFuoco3.transform.rotation) as GameObject;
		fuoco3 colpo = colpoInModifica.GetComponent ("fuoco3") as fuoco3;
		colpo.padre =this;
	}

	/// <summary>
	/// Slot four spawns the main shot at point 41 and two fuocoSchiavoPrefab copies at points 42
	/// and 43, which are handed to the main shot as schiavo1 and schiavo2.
	/// </summary>
	void fuocoCordaQuattro() {
		audio.PlayOneShot(suonoFuoco4);
		colpoInModifica = Instantiate (fuoco4prefab, puntoDiFuoco41.transform.position, puntoDiFuoco41.transform.rotation) as GameObject;
		fuoco4 colpo = colpoInModifica.GetComponent ("fuoco4") as fuoco4;		
		colpo.padre = this;
		colpo.schiavo1 = Instantiate (fuocoSchiavoPrefab, puntoDiFuoco42.transform.position, puntoDiFuoco42.transform.rotation) as GameObject;
		colpo.schiavo2 = Instantiate (fuocoSchiavoPrefab, puntoDiFuoco43.transform.position, puntoDiFuoco43.transform.rotation) as GameObject;
	}

	/// <summary>
	/// Damage applies only while raggiabile and without shield. ioRecupero starts first, so further
	/// hits during tempoRecupero are ignored. Example: vita 3 and danno 1 give vita 2 and send -1
	/// to the HUD; a KillZ hit of 800 drives vita far below 0 and calls muori.
	/// </summary>
	public void colpito(int danno) {
		if (raggiabile==true && shield == false) {
			StartCoroutine ("ioRecupero", tempoRecupero);
			vita -= danno;
			interfaccia.TakeDamageOrHeal (-danno);
			if (vita <= 0) {
				muori ();}
		}
	}

	/// <summary>
	/// Broadcasts lampeggia to this object and its children, then turns off 8/9 layer collisions
	/// for tempo seconds before restoring both them and raggiabile.
	/// </summary>
	IEnumerator ioRecupero(float tempo) {
		BroadcastMessage("lampeggia", tempo);
		Physics.IgnoreLayerCollision(8, 9);
		raggiabile = false;
		yield return new WaitForSeconds(tempo);
		Physics.IgnoreLayerCollision(8, 9, false);
		raggiabile = true;
	}

	/// <summary>
	/// Adds cura but caps vita at vitaMax, so vita 8 with cura 3 ends at 9.
	/// </summary>
	public void curato(int cura) {
		if(vita+cura>vitaMax) {
			vita = vitaMax;
		}
		else {
			vita+=cura;
		}
		interfaccia.TakeDamageOrHeal (cura);
	}
	
	/// <summary>
	/// The player object is not destroyed; it is translated by -1000 on its local y after 500
	/// particles burst from the shared esplosione system and GAME OVER is written with the current
	/// livello.
	/// </summary>
	void muori() {
		GameObject.Find("Player").audio.PlayOneShot(espSuono);
		ParticleSystem ps = (ParticleSystem)GameObject.Find("esplosione").GetComponent("ParticleSystem");
		ps.transform.position = transform.position;
		ps.Emit(500);
		WriteOnScreen wos = (WriteOnScreen) GameObject.Find("scrivi").GetComponent ("WriteOnScreen");
		wos.livello = livello;
		wos.Write ("GAME OVER");
		transform.Translate (0, -1000, 0);		
	}

	/// <summary>
	/// Entered by message from explFreeze. It sets frozen, which blocks firing in Update, and turns
	/// off CharacterMotor control for tempo seconds. The downward enemy probe in Update is not
	/// gated by frozen.
	/// </summary>
	IEnumerator congelati(float tempo) {
		frozen = true;
		CharacterMotor motore = (CharacterMotor)GetComponent("CharacterMotor");
		motore.canControl = false;
		BroadcastMessage("freeze");
		yield return new WaitForSeconds (tempo);
		motore.canControl = true;
		frozen = false;
		BroadcastMessage("unfreeze");
	}

	/// <summary>
	/// Called by a shot when it ends. Only the current shot resets the phase, so an older shot
	/// ending does not cancel a newer shot's modifications.
	/// </summary>
	public void prontoFuoco(GameObject obj) {
		if(obj == colpoInModifica) {
			modificheAttuali = 0;
			firing = false;
		}
	}
	
	/// <summary>
	/// shield blocks colpito whatever the value of raggiabile.
	/// </summary>
	public void createShield(){
		shield = true;
	}

	public void destroyShield(){
		shield = false;
	}

	/// <summary>
	/// Clears f1 and disables HUD slot 0 for coolDownFire1 seconds. coolDown2 to coolDown4 follow
	/// the same pattern with defaults of 15, 8 and 14 seconds.
	/// </summary>
	IEnumerator coolDown1() {
		f1 = false;
		interfaccia.disableSkill (0);
		yield return new WaitForSeconds(coolDownFire1);
		interfaccia.enableSkill (0);
		f1 = true;
	}

	IEnumerator coolDown2() {
		f2 = false;
		interfaccia.disableSkill (1);
		yield return new WaitForSeconds(coolDownFire2);
		interfaccia.enableSkill (1);
		f2 = true;
	}

	IEnumerator coolDown3() {
		f3 = false;
		interfaccia.disableSkill (2);
		yield return new WaitForSeconds(coolDownFire3);
		interfaccia.enableSkill (2);
		f3 = true;
	}

	IEnumerator coolDown4() {
		f4 = false;
		interfaccia.disableSkill (3);
		yield return new WaitForSeconds(coolDownFire4);
		interfaccia.enableSkill (3);
		f4 = true;
	}

	/// <summary>
	/// raggiabile is checked here and again inside colpito.
	/// </summary>
	public void colpitoDaUnRaggio(int danno) {
		if (raggiabile == true){
			colpito (danno);
		}
	}

	/// <summary>
	/// Every body the player collides with gets miHaiColpito with the player.
	/// </summary>
	public void OnCollisionEnter(Collision col) {
		col.transform.SendMessage("miHaiColpito", gameObject);
	}


   /// <summary>
   /// Any CharacterController contact not tagged Terrain gets miHaiColpito with the player.
   /// </summary>
   public void OnControllerColliderHit(ControllerColliderHit col)
   {
            if (col.transform.tag != "Terrain")
            {
                col.transform.SendMessage("miHaiColpito", gameObject);
             }
   }
}
