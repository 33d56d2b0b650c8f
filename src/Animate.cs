using UnityEngine;

/// <summary>
/// Plays "Walk" while a movement key is held and "stance" once all are released; F freezes this switching.
/// </summary>
public class Animate : MonoBehaviour {

	bool keypress =  false ;
	bool pause = false;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		if (pause == false) {
			if (Input.GetKeyDown (KeyCode.W) || Input.GetKeyDown (KeyCode.A) || Input.GetKeyDown (KeyCode.S) || Input.GetKeyDown (KeyCode.D)) {
				keypress = true;
			}
			
			if (Input.GetKeyUp (KeyCode.W) || Input.GetKeyUp (KeyCode.A) || Input.GetKeyUp (KeyCode.S) || Input.GetKeyUp (KeyCode.D)) {
				keypress = Input.GetKey (KeyCode.W) || Input.GetKey (KeyCode.A) || Input.GetKey (KeyCode.S) || Input.GetKey (KeyCode.D);
				if (keypress == false) {
					animation.Play ("stance");
				}
			}
			
			if (keypress == true) {
				animation.Play ("Walk");
			}
		}

		// F is checked outside the pause block so it can always unpause.
		if (Input.GetKeyDown (KeyCode.F)) {
			pause = !pause;
		}

	}
}
