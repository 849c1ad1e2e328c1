using UnityEngine;
using System.Collections;

/// <summary>
/// Shared visual for freeze materials and the damage blink, driven by BroadcastMessage from its
/// owner.
/// </summary>
public class freezer : MonoBehaviour {
	public Material materialeFreeze;
	Material materialeNormale;
	bool lampeggio = false;
	float tempoLampeggio;
	// Use this for initialization
	void Start () {
		// The material at start is the one unfreeze restores.
		materialeNormale = renderer.material;
	}
	
	void freeze () {
		renderer.material = materialeFreeze;
	}

	void unfreeze() {
		renderer.material = materialeNormale;
	}

	/// <summary>
	/// tempoLampeggio counts the blink down in Update; lamp toggles every 0.1 s until it ends, then
	/// always leaves the renderer visible.
	/// </summary>
	void lampeggia(float time) {
		tempoLampeggio = time;
		lampeggio = true;
		StartCoroutine("lamp");
	}

	void Update() {
		if (lampeggio == true){
			tempoLampeggio-=Time.deltaTime;
			if(tempoLampeggio<=0) {
				lampeggio=false;
			}
		}

	}

	IEnumerator lamp() {
		while(lampeggio) {
			renderer.enabled = !(renderer.enabled);
			yield return new WaitForSeconds(0.1f);
		}
		renderer.enabled = true;
	}
}
