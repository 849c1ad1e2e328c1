using UnityEngine;
using System.Collections;

/// <summary>
/// Shows a text on screen, then after attesa seconds loads level livello.
/// </summary>
public class WriteOnScreen : MonoBehaviour {
	public int livello;
	public float attesa = 3f;
	string testo = "";

	public void Write(string t) {
		testo = t;
		StartCoroutine("carica");
	}

	IEnumerator carica() {
		yield return new WaitForSeconds(attesa);
		Application.LoadLevel(livello);
	}

	void OnGUI() {
		GUI.Label(new Rect(300, 200, 200, 40), testo);
	}
}
