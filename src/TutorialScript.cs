using UnityEngine;

/// <summary>
/// Any left click on the tutorial screen loads the main level.
/// </summary>
public class TutorialScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			Application.LoadLevel("mainLevel");
		}
	}
}
