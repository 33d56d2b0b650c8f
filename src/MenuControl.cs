using UnityEngine;

/// <summary>
/// F swaps control between walking and the voodoo doll by toggling movement and look components.
/// </summary>
public class MenuControl : MonoBehaviour {
	private bool voodooActive = true;
	private GameObject voodooDoll;
	private GameObject person;
	private bool temp;
	
	// Use this for initialization
	void Start () {
		person = GameObject.Find ("protagonist_v5");
		voodooDoll = GameObject.Find ("voodoo_2:mixamorig:Hips");
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetKeyUp (KeyCode.F)) {
			
			// Each component is flipped rather than set, so they stay in step only if all start in
			// the same state.
			GameObject.Find ("Player 1").GetComponent<CharacterMotor> ().enabled = GameObject.Find ("Player 1").GetComponent<CharacterMotor> ().enabled ? false : true;
			GameObject.Find ("Player 1").GetComponent<MouseLook> ().enabled =  GameObject.Find ("Player 1").GetComponent<MouseLook> ().enabled ? false : true;
			GameObject.Find ("Player 1").GetComponent<FPSInputController> ().enabled =  GameObject.Find ("Player 1").GetComponent<FPSInputController> ().enabled ? false : true;
			GameObject.Find ("Main Camera").GetComponent<MouseLook> ().enabled =  GameObject.Find ("Main Camera").GetComponent<MouseLook> ().enabled ? false : true;
			
			// temp keeps the camera aimed at the doll every frame while voodoo control is on.
			if (voodooActive) {
				person.animation.Play ("up");
				temp = true;
			} else {
				temp = false;
				person.animation.Play ("down");
			}
			
			voodooActive  = !voodooActive;
		}

		if (temp) {
			// Main must be assigned in the inspector, or this throws once temp is true.
			Main.transform.LookAt (voodooDoll.transform.position);

		}

	}

	public Camera Main;
	
	
}
