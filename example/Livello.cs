/*
 * Creates every object of a level in one pass: first the explosion and shot prefabs, then the
 * player, the ground and hazards, and the enemies that hold references to those prefabs. Corpo
 * makes each object with its box and an optional rigidbody, and Aspetto adds its looks. Nemico and
 * Torretta add the enemy parts on top of that, and Colpo fills the fields that three shot types
 * share. Layers sort the parts: 8 is the player, 9 the enemies, 10 the terrain, 11 and 14 the
 * explosions, and 12 and 13 the shots.
 */
using UnityEngine;

/// <summary>
/// Builds level n as the editor's scene did: player, HUD, texts, prefabs, ground, enemies, pickup,
/// hazards and the goal, met in turn walking right (see README). Every level has this layout.
/// </summary>
public static class Livello {

	/// <summary>An object, or a prefab, with a box (feet at its position when piedi) and maybe a rigidbody.</summary>
	static GameObject Corpo(string nome, bool prefab, float x, float y, float sx, float sy, string tag, int layer, bool trigger, bool? gravita, bool piedi = false) {
		// A prefab stays out of the scene list, so it gets no Start, Update or physics until
		// Instantiate copies it into the scene.
		GameObject go = prefab ? GameObject.Prefab(nome) : new GameObject(nome);
		go.transform.position = new Vector3(x, y, 0);
		go.transform.localScale = new Vector3(sx, sy, 1);
		go.tag = tag;
		go.layer = layer;
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.isTrigger = trigger;
		// Bounds multiplies center by localScale, so the box sits on the position. Example: the
		// player has sy 2 and center y 0.5, giving a centre at y 1 and a half height of 1, so the
		// box spans y 0 to 2.
		if (piedi) box.center = new Vector3(0, 0.5f, 0);
		// With null there is no rigidbody, and the object only takes part in physics against
		// objects that have one. With false the rigidbody moves by its velocity but does not fall.
		// With true it also falls.
		if (gravita.HasValue) go.AddComponent<Rigidbody>().useGravity = gravita.Value;
		return go;
	}

	/// <summary>
	/// Returns the same object so that calls can be chained, as Nemico and Colpo do.
	/// </summary>
	static GameObject Aspetto(GameObject go, string materiale) {
		go.AddComponent<Renderer>().material = new Material(materiale);
		return go;
	}

	static GameObject Nemico(string nome, float x, float y, float sx, float sy, bool gravita, bool piedi) {
		GameObject go = Aspetto(Corpo(nome, false, x, y, sx, sy, "Enemy", 9, false, gravita, piedi), "nemico");
		// Each enemy gets its own new ghiaccio material, not the one that Costruisci shares with
		// the player and the shots.
		go.AddComponent<freezer>().materialeFreeze = new Material("ghiaccio");
		return go;
	}

	static GameObject Figlio(GameObject padre, string nome, float dx, float dy) {
		GameObject go = new GameObject(nome);
		// The world position is set before the parent. From then on every move of the parent
		// carries the child by the same offset. Example: the player at the origin with dx 1 and dy
		// 1 gives (1, 1).
		go.transform.position = padre.transform.position + new Vector3(dx, dy, 0);
		go.transform.parent = padre.transform;
		return go;
	}

	static void Torretta(string nome, float x, GameObject sparo, AudioClip espSuono) {
		// A 1 by 2 box with its feet on the ground at y 0, and a rigidbody without gravity, so the
		// turret stays where it is put.
		GameObject go = Nemico(nome, x, 0, 1, 2, false, true);
		Enemyco3 t = go.AddComponent<Enemyco3>();
		t.an = go.AddComponent<Animation>();
		t.sparo = sparo;
		t.tempoDiFuoco = 6f;
		// The point one unit left of the turret's feet and one unit up.
		t.POF = Figlio(go, "POF", -1, 1);
		t.espSuono = espSuono;
	}

	static T Colpo<T>(string nome, GameObject esplosione, GameObject gelo, Material ghiaccio) where T : MonoBehaviour, new() {
		// A 0.6 box prefab on layer 12 with a rigidbody without gravity. Its material takes the
		// shot's own name.
		T c = Aspetto(Corpo(nome, true, 0, 0, 0.6f, 0.6f, "Weapon", 12, false, false), nome).AddComponent<T>();
		// The three shot types are set through dynamic, so the field names are bound at run time.
		// A type that lacks one of them throws a RuntimeBinderException here rather than failing
		// to compile.
		dynamic d = c;
		d.velocita = 8f;
		d.esplosione = esplosione;
		d.esplosioneCongelamento = gelo;
		d.materialeCongelamento = ghiaccio;
		return c;
	}

	public static void Costruisci(int n) {
		// This clip and this material are each one instance, shared by every object below that
		// receives them.
		AudioClip botto = new AudioClip("esplosione");
		Material ghiaccio = new Material("ghiaccio");
		HUD interfaccia = new GameObject("HUD").AddComponent<HUD>();
		new GameObject("scrivi").AddComponent<WriteOnScreen>();
		new GameObject("esplosione").AddComponent<ParticleSystem>();
		// The explosions below receive this prefab's particle system, not the one on the scene
		// object made on the line above.
		ParticleSystem particelle = GameObject.Prefab("particelle").AddComponent<ParticleSystem>();

		// Explosions: the player's (layer 11) and the enemies' (layer 14).
		expl esp = Corpo("expl", true, 0, 0, 3, 3, "Untagged", 11, true, null).AddComponent<expl>();
		// The player's explosion carries danno 5, the enemies' explosion 1. Both share the
		// particles and the sound.
		esp.danno = 5;
		esp.ps = particelle;
		esp.suono = botto;
		expl espNemica = Corpo("explNemica", true, 0, 0, 3, 3, "Untagged", 14, true, null).AddComponent<expl>();
		espNemica.danno = 1;
		espNemica.ps = particelle;
		espNemica.suono = botto;
		// The freeze explosions mirror the others on layers 11 and 14. The enemies' one is larger,
		// 4 by 4 against 3 by 3.
		explFreeze gelo = Corpo("explFreeze", true, 0, 0, 3, 3, "Untagged", 11, true, null).AddComponent<explFreeze>();
		gelo.suono = new AudioClip("gelo");
		explFreeze geloNemico = Corpo("explFreezeNemica", true, 0, 0, 4, 4, "Untagged", 14, true, null).AddComponent<explFreeze>();
		geloNemico.suono = gelo.suono;

		// The player's shots (layer 12).
		fuoco1 f1 = Corpo("fuoco1", true, 0, 0, 0.5f, 0.5f, "Weapon", 12, false, false).AddComponent<fuoco1>();
		f1.danno = 1;
		f1.velocita = 10f;
		// With no rigidbody, this 3 by 3 box only meets objects that have one, because physics
		// skips pairs where neither side has a rigidbody.
		fuoco2 f2 = Aspetto(Corpo("fuoco2", true, 0, 0, 3, 3, "Weapon", 12, false, null), "scudo").AddComponent<fuoco2>();
		f2.materialeDanno = new Material("scudoDanno");
		// All three of these shots share the player's explosion and freeze explosion.
		fuoco3 f3 = Colpo<fuoco3>("fuoco3", esp.gameObject, gelo.gameObject, ghiaccio);
		fuoco4 f4 = Colpo<fuoco4>("fuoco4", esp.gameObject, gelo.gameObject, ghiaccio);
		fuocoSchiavo schiavo = Colpo<fuocoSchiavo>("fuocoSchiavo", esp.gameObject, gelo.gameObject, ghiaccio);

		// The enemies' shots (layer 13).
		GameObject flauto = Corpo("fuocoFlauto", true, 0, 0, 0.5f, 0.5f, "Untagged", 13, false, false);
		flauto.AddComponent<fuocoFlauto>();
		GameObject dritto = Corpo("fuocoFlautoDritto", true, 0, 0, 0.5f, 0.5f, "Untagged", 13, false, false);
		dritto.AddComponent<fuocoFlautoDritto>();
		// The only enemy shot with a trigger box, so it passes through what it touches instead of
		// being pushed out.
		GameObject boss = Corpo("boss1fuoco1", true, 0, 0, 0.5f, 0.5f, "Untagged", 13, true, false);
		boss.AddComponent<boss1fuoco1>();
		// These two shots get gravity, so they fall once fired. Both carry forza 300 and their own
		// explosion.
		FuocoTromba tromba = Corpo("FuocoTromba", true, 0, 0, 0.5f, 0.5f, "Untagged", 13, false, true).AddComponent<FuocoTromba>();
		tromba.esplosione = espNemica.gameObject;
		tromba.forza = 300;
		MombaBoss2 momba = Corpo("MombaBoss2", true, 0, 0, 0.5f, 0.5f, "Untagged", 13, false, true).AddComponent<MombaBoss2>();
		momba.esplosione = geloNemico.gameObject;
		momba.forza = 300;

		// A solid 1 by 2 box with gravity and its feet at y 0, which rests on the ground, whose
		// top is at y -1 + 1 = 0.
		GameObject player = Corpo("Player", false, 0, 0, 1, 2, "Player", 8, false, true, true);
		player.AddComponent<AudioSource>();
		player.AddComponent<CharacterMotor>();
		CharacterCon cc = player.AddComponent<CharacterCon>();
		// Only strings 2 to 4 are set here; corda1 keeps the value it is declared with.
		cc.corda2 = cc.corda3 = cc.corda4 = true;
		cc.espSuono = botto;
		cc.interrupt = new AudioClip("interrupt");
		cc.suonoFuoco1 = new AudioClip("corda1");
		cc.suonoFuoco2 = new AudioClip("corda2");
		cc.suonoFuoco3 = new AudioClip("corda3");
		cc.suonoFuoco4 = new AudioClip("corda4");
		cc.materialeCongelamento = ghiaccio;
		cc.fuoco1prefab = f1.gameObject;
		cc.fuoco2prefab = f2.gameObject;
		cc.fuoco3prefab = f3.gameObject;
		cc.fuoco4prefab = f4.gameObject;
		cc.fuocoSchiavoPrefab = schiavo.gameObject;
		// Offsets from the player's feet. With the player at the origin, puntoDiFuoco42 sits at
		// (1, 1.8) and puntoDiFuoco43 at (1, 0.4).
		cc.puntoDiFuoco1 = Figlio(player, "puntoDiFuoco1", 1, 1);
		cc.puntoDiFuoco2 = Figlio(player, "puntoDiFuoco2", 0, 1);
		cc.puntoDiFuoco3 = Figlio(player, "puntoDiFuoco3", 1, 1);
		cc.puntoDiFuoco41 = Figlio(player, "puntoDiFuoco41", 1, 1);
		cc.puntoDiFuoco42 = Figlio(player, "puntoDiFuoco42", 1, 1.8f);
		cc.puntoDiFuoco43 = Figlio(player, "puntoDiFuoco43", 1, 0.4f);
		cc.interfaccia = interfaccia;
		// The player's looks and freezer sit on a child object one unit up; the root object itself
		// has no renderer.
		Aspetto(Figlio(player, "corpo", 0, 1), "giocatore").AddComponent<freezer>().materialeFreeze = ghiaccio;

		// Ground from x -5 (the pit to the left) to 560; a platform over the path at 14..26.
		Corpo("terreno", false, 277.5f, -1, 565, 2, "Terrain", 10, false, null);
		// The platform's top is at 3.25 + 0.25 = 3.5, and the wall, 2 high at y 4.5, spans 3.5 to
		// 5.5, so it stands on the platform at x 24.25.
		Corpo("piattaforma", false, 20, 3.25f, 12, 0.5f, "Terrain", 10, false, null);
		Corpo("muro", false, 24.25f, 4.5f, 0.5f, 2, "Terrain", 10, false, null);
		// A trigger spanning x -25 to -5 and y -8 to -4, under the pit left of the ground.
		Corpo("fossa", false, -15, -6, 20, 4, "Untagged", 0, true, null).AddComponent<KillZ>();
		// A trigger spanning x 4 to 6 and y 0 to 0.5, lying on the ground before the pickup at x
		// 10.
		Corpo("spuntoni", false, 5, 0.25f, 2, 0.5f, "Untagged", 0, true, null).AddComponent<Spuntoni>();
		Corpo("VitaSu", false, 10, 1, 1, 1, "Untagged", 0, true, null).AddComponent<VitaSu>();

		// Its feet start at y 3.5, the platform's top, and gravity keeps it there.
		Enemyco1 walker = Nemico("Enemyco1", 20, 3.5f, 1, 1, true, true).AddComponent<Enemyco1>();
		walker.anim = walker.gameObject.AddComponent<Animation>();
		walker.espSuono = botto;
		// No feet and no gravity, so its box floats, spanning y 2 to 3.
		Nemico("Enemyco2", 32, 2.5f, 1, 1, false, false).AddComponent<Enemyco2>().esplosione = espNemica.gameObject;
		// The four turrets stand every 100 units, each with a different shot.
		Torretta("Enemyco3 flauto", 100, flauto, botto);
		Torretta("Enemyco3 boss", 200, boss, botto);
		Torretta("Enemyco3 tromba", 300, tromba.gameObject, botto);
		Torretta("Enemyco3 momba", 400, momba.gameObject, botto);
		// A box centred at y 1, spanning 0.5 to 1.5, with no gravity. It fires the straight enemy
		// shot every 3 seconds.
		Enemyco6 mira = Nemico("Enemyco6", 500, 1, 1, 1, false, false).AddComponent<Enemyco6>();
		mira.sparo = dritto;
		mira.tempoDiFuoco = 3f;
		mira.espSuono = botto;
		// A trigger at x 530 spanning y 0 to 4, placed after every enemy and before the ground
		// ends at 560.
		Corpo("corda", false, 530, 2, 1, 4, "Untagged", 0, true, null).AddComponent<corda>();
	}
}
