using UnityEngine;

/// <summary>
/// Logs the mouse position every frame, for finding screen coordinates.
/// </summary>
public class Test : MonoBehaviour {
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		Debug.Log (Input.mousePosition);	
	}
}
