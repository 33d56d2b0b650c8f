using UnityEngine;

public class EndState : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}


	/// <summary>
	/// Only the object tagged "Player" ends the game; other colliders are ignored.
	/// </summary>
	void OnTriggerEnter (Collider other) 
	{
				if (other.tag == "Player")
						Application.LoadLevel ("End");
	}
}
