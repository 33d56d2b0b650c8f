using UnityEngine;

/// <summary>
/// Dragging the mouse over the hit box rotates this object's parent and every limb sharing limbTag.
/// </summary>
public class VoodooLimbsControl : MonoBehaviour {
	
	
	private float startPosy;
	private float currentPosy;
	private float startPosx;
	private float currentPosx;
	private float negativey;
	private float negativex;
	
	private Quaternion originalRotation;
	private GameObject[] allLimbs;
	
	public string limbTag;
	public string hitBox;
	
	private bool dragging= false;
	
	// Use this for initialization
	void Start () {
		
		// limbTag and hitBox are set in the inspector; only limbs present at Start are moved.
		allLimbs = GameObject.FindGameObjectsWithTag (limbTag);
		originalRotation = transform.rotation;
	}
	
	// Update is called once per frame
	void Update () {
		
		//first click
		if (Input.GetMouseButtonDown (0)) {
			
			RaycastHit hit =	new RaycastHit ();
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			
			// A drag starts only when the click ray first hits a collider tagged hitBox.
			if (Physics.Raycast (ray, out hit) && hit.transform.tag == hitBox) {
				
				dragging = true;
				startPosy = Input.mousePosition.y;
				startPosx = Input.mousePosition.x;
			}
		}
		
		if (Input.GetMouseButtonUp (0)) {
			
			dragging = false;
			
		}
		
		if (dragging) {				
			
			// currentPos holds last frame's mouse position, so this is its offset from the press
			// point, reversed.
			float diffy = startPosy - currentPosy;
			float diffx = startPosx - currentPosx;
			
			// Only the sign is used, so each frame turns by at most one degree per axis regardless
			// of speed.
			if(diffy < 0.0f)
			{
				negativey = -1.0f;
			}
			else if(diffy == 0.0f)
			{
				negativey = 0.0f;
			}
			else
			{
				negativey = 1.0f;
			}
			if(diffx < 0.0f)
			{
				negativex = -1.0f;
			}
			else if(diffx == 0.0f)
			{
				negativex = 0.0f;
			}
			else
			{
				negativex = 1.0f;
			}
			
			// Vertical motion turns x and horizontal motion turns z; moving the mouse up lowers x
			// by one.
			gameObject.transform.parent.transform.localEulerAngles = new Vector3(
				gameObject.transform.parent.transform.localEulerAngles.x + negativey,
				gameObject.transform.parent.transform.localEulerAngles.y,
			    gameObject.transform.parent.transform.localEulerAngles.z + negativex);
			
			
								
			for (int count = 0; allLimbs.Length > count; count++) {	
					
				// Limbs destroyed after Start are skipped.
				if(allLimbs[count] != null)//makes sure there are no nulls adjusting rotation
				allLimbs[count].transform.localEulerAngles = new Vector3(
					allLimbs[count].transform.localEulerAngles.x + negativey,
					allLimbs[count].transform.localEulerAngles.y,
					allLimbs[count].transform.localEulerAngles.z + negativex);						
			}								
		}
		
		// Read after the drag step, so next frame compares the press point with this position.
		currentPosy = Input.mousePosition.y;
		currentPosx = Input.mousePosition.x;
	}																				

}																				
