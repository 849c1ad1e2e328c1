// Stand-in for the engine's standard character asset: while canControl is true the arrow keys
// move its object along x. No jumping, no slopes.
using UnityEngine;

public class CharacterMotor : MonoBehaviour {
	public bool canControl = true;
	public float speed = 10f;

	void Update() {
		if (canControl) {
			float dir = (Input.GetKey(KeyCode.RightArrow) ? 1 : 0) - (Input.GetKey(KeyCode.LeftArrow) ? 1 : 0);
			transform.position += new Vector3(dir * speed * Time.deltaTime, 0, 0);
		}
	}
}
