using UnityEngine;

/// <summary>
/// F swaps control between walking and the voodoo doll by toggling movement and look components.
/// </summary>
public class MenuControl : MonoBehaviour {
	private bool walkingActive = true;
	private GameObject voodooDoll;
	private GameObject person;
	private bool lookAtDoll;
	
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
			
			// lookAtDoll keeps the camera aimed at the doll every frame while voodoo control is on.
			if (walkingActive) {
				person.animation.Play ("up");
				lookAtDoll = true;
			} else {
				lookAtDoll = false;
				person.animation.Play ("down");
			}
			
			walkingActive  = !walkingActive;
		}

		if (lookAtDoll) {
			// Main must be assigned in the inspector, or this throws once lookAtDoll is true.
			Main.transform.LookAt (voodooDoll.transform.position);

		}

	}

	public Camera Main;
	
	
}
