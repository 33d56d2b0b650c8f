/*
 * Saves the starting world rotation of every active object tagged RightLeg, LeftLeg, RightArm,
 * LeftArm or Chest when the scene starts, and writes those rotations back each time R is released.
 * Each object array has a rotation array of the same length, filled in the same index order, so
 * entry i of one always belongs to entry i of the other. Objects that gain a tag after Start are
 * not included.
 */
using UnityEngine;

public class Reset : MonoBehaviour {
	
	
	GameObject[] rightLegs;
	GameObject[] leftLegs;
	GameObject[] rightArms;
	GameObject[] leftArms;
	GameObject[] Chests;
	
	/// <summary>
	/// Each rotation here is tied to its object by index, for example rightLegsRotations[2] holds
	/// the rotation of rightLegs[2].
	/// </summary>
	Quaternion[] rightLegsRotations;
	Quaternion[] leftLegsRotations;
	Quaternion[] rightArmsRotations;
	Quaternion[] leftArmsRotations;
	Quaternion[] ChestsRotations;
	
	
	// Use this for initialization
	void Start () {
		
		
		rightLegs = GameObject.FindGameObjectsWithTag ("RightLeg");
		leftLegs = GameObject.FindGameObjectsWithTag ("LeftLeg");
		rightArms = GameObject.FindGameObjectsWithTag ("RightArm");
		leftArms = GameObject.FindGameObjectsWithTag ("LeftArm");
		Chests = GameObject.FindGameObjectsWithTag ("Chest");
		
		// Sizing from the found arrays means a tag with no objects gives empty arrays, and its
		// loops then do nothing.
		rightLegsRotations = new Quaternion[rightLegs.Length];
		leftLegsRotations = new Quaternion[leftLegs.Length];
		rightArmsRotations = new Quaternion[rightArms.Length];
		leftArmsRotations = new Quaternion[leftArms.Length];
		ChestsRotations = new Quaternion[Chests.Length];
		
		
		// Saves world rotation, not local, so a restore sets the same world orientation whatever
		// the parents have done since.
		for (int count = 0; rightLegs.Length > count; count++) {
			
			rightLegsRotations [count] = rightLegs [count].transform.rotation;
			
		}
		
		for (int count = 0; leftLegs.Length > count; count++) {
			
			leftLegsRotations [count] = leftLegs [count].transform.rotation;
			
		}
		
		for (int count = 0; rightArms.Length > count; count++) {
			
			rightArmsRotations [count] = rightArms [count].transform.rotation;
			
		}
		
		for (int count = 0; leftArms.Length > count; count++) {
			
			leftArmsRotations [count] = leftArms [count].transform.rotation;
			
		}
		
		for (int count = 0; Chests.Length > count; count++) {
			
			ChestsRotations [count] = Chests [count].transform.rotation;
			
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		
		// GetKeyUp is true only in the frame R is released, so holding R does nothing until it is
		// let go.
		if (Input.GetKeyUp (KeyCode.R)) {
			
			for (int count = 0; rightLegs.Length > count; count++) {
				
				rightLegs [count].transform.rotation = rightLegsRotations [count];
				
			}
			
			for (int count = 0; leftLegs.Length > count; count++) {
				
				leftLegs [count].transform.rotation = leftLegsRotations [count];
				
			}
			
			for (int count = 0; rightArms.Length > count; count++) {
				
				rightArms [count].transform.rotation = rightArmsRotations [count];
				
			}
			
			for (int count = 0; leftArms.Length > count; count++) {
				
				leftArms [count].transform.rotation = leftArmsRotations [count];
				
			}
			
			for (int count = 0; Chests.Length > count; count++) {
				
				Chests [count].transform.rotation = ChestsRotations [count];
				
			}
			
		}
	}
}
