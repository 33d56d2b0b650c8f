using UnityEngine;

/// <summary>
/// Any left click on the start screen loads the tutorial scene.
/// </summary>
public class StartGameScript : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			Application.LoadLevel("Tutorial");
		}
	}
}
