using UnityEngine;

/// <summary>
/// The four skills Q/W/E/R (indices 0 to 3), each ready or greyed, and the life counter.
/// </summary>
public class HUD : MonoBehaviour {
	public int vita = 3;
	string[] tasti = {"Q", "W", "E", "R"};
	bool[] pronte = {true, true, true, true};

	public void disableSkill(int i) {
		pronte[i] = false;
	}

	public void enableSkill(int i) {
		pronte[i] = true;
	}

	public void TakeDamageOrHeal(int n) {
		vita += n;
	}

	void OnGUI() {
		for (int i = 0; i < 4; i++) {
			GUI.enabled = pronte[i];
			GUI.Label(new Rect(10 + 30 * i, 10, 30, 20), tasti[i]);
		}
		GUI.enabled = true;
		GUI.Label(new Rect(10, 40, 100, 20), "Vita " + vita);
	}
}
