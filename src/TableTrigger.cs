using UnityEngine;

/// <summary>
/// When the player enters, the objects named ByeFloor and Table are removed.
/// </summary>
public class TableTrigger : MonoBehaviour {
	
	private GameObject floor;
	private GameObject table;
	
	// Use this for initialization
	void Start () 
	{
		floor = GameObject.Find ("ByeFloor");
		table = GameObject.Find ("Table");
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
		
	void OnTriggerEnter (Collider other) 
	{
		if (other.tag == "Player") 
		{
			// If either name was not found at Start, Destroy is called with null.
			Destroy (floor);
			Destroy (table);
		}
	}
}
