/*
 * A pickup that sends curato(cura) up the hierarchy of a Player-tagged collider entering it, then
 * destroys itself.
 */
using UnityEngine;

public class VitaSu : MonoBehaviour {
	public int cura = 1;
	void OnTriggerEnter(Collider col) {
			if(col.transform.tag=="Player") {
			col.SendMessageUpwards("curato", cura);
			Destroy(gameObject);
		}
	}

}
