using UnityEngine;

/// <summary>
/// Plays "Walk" while a movement key is held and "stance" on release; F freezes this switching.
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
				keypress = false;
				animation.Play ("stance");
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
