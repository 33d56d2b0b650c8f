/*
 * Drives the game through Program.Load and Program.Frame with the same input words the console
 * host reads, then checks level names, clips, limb angles, enabled flags and scene contents
 * through the engine's static state. Each test begins by loading a level, which clears the shared
 * scene, and the constructor empties the held keys, because Input keeps them from test to test.
 * Run plays one frame per string, so an empty string is a frame with no input.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests {
	public GameTests () { Input.keysHeld.Clear (); }

	static void Run (params string[] lines)
	{
		foreach (var line in lines)
			Program.Frame (line);
	}

	static Vector3 Angles (string name) => GameObject.Find (name).transform.localEulerAngles;

	static string Clip () => GameObject.Find ("protagonist_v5").animation.clip;

	static bool[] ControlsEnabled () => new[] {
		GameObject.Find ("Player 1").GetComponent<CharacterMotor> ().enabled,
		GameObject.Find ("Player 1").GetComponent<MouseLook> ().enabled,
		GameObject.Find ("Player 1").GetComponent<FPSInputController> ().enabled,
		GameObject.Find ("Main Camera").GetComponent<MouseLook> ().enabled };

	[Fact]
	public void StartScreenClickLoadsTutorial ()
	{
		Program.Load ("Start");
		// The empty first frame runs the Start calls of the behaviours that Load added. A key
		// press or a mouse move alone is expected to leave the level unchanged.
		Run ("", "W+ 5,5");
		Assert.Equal ("Start", Application.loadedLevelName);
		Run ("M+");
		Assert.Equal ("Tutorial", Application.loadedLevelName);
	}

	[Fact]
	public void TutorialClickLoadsMainLevel ()
	{
		Program.Load ("Tutorial");
		Run ("", "M-");
		Assert.Equal ("Tutorial", Application.loadedLevelName);
		Run ("M+");
		Assert.Equal ("mainLevel", Application.loadedLevelName);
	}

	[Fact]
	public void MovementKeyWalksAndReleaseStands ()
	{
		Program.Load ("mainLevel");
		Run ("W+");
		Assert.Equal ("Walk", Clip ());
		Run ("W-");
		Assert.Equal ("stance", Clip ());
		// A stays held across frames: after W+ A+ and then W-, keysHeld is {A}, so Walk is still
		// expected.
		Run ("W+ A+", "W-");
		Assert.Equal ("Walk", Clip ());
		Run ("A-");
		Assert.Equal ("stance", Clip ());
	}

	[Fact]
	public void FFreezesAndUnfreezesWalking ()
	{
		Program.Load ("mainLevel");
		// After the first F press, pressing D is expected to keep the stance, and a second F press
		// is expected to undo this.
		Run ("D+", "D-", "F+", "D+");
		Assert.Equal ("stance", Clip ());
		Run ("F+", "D+");
		Assert.Equal ("Walk", Clip ());
	}

	[Fact]
	public void FReleasedSwapsControlToDollAndBack ()
	{
		Program.Load ("mainLevel");
		Run ("F-");
		Assert.Equal (new[] { false, false, false, false }, ControlsEnabled ());
		Assert.Equal ("up", Clip ());
		Assert.Equal (new Vector3 (-45, 0, 0), Angles ("Main Camera"));
		Run ("F-");
		Assert.Equal (new[] { true, true, true, true }, ControlsEnabled ());
		Assert.Equal ("down", Clip ());
	}

	[Fact]
	public void DraggingHitBoxTurnsDollAndProtagonistLimb ()
	{
		Program.Load ("mainLevel");
		// The camera sits at the origin, so the ray for (300, 100) runs along +z and enters the
		// RightLeg box at (300, 100, 10) at z = 9.5. The test expects the move of (2, 3) to add
		// (-2, 0, -2) to both limbs, on top of the protagonist's starting yaw of 20.
		Run ("300,100", "M+", "302,103", "", "");
		Assert.Equal (new Vector3 (-2, 0, -2), Angles ("voodoo RightLeg"));
		Assert.Equal (new Vector3 (-2, 20, -2), Angles ("protagonist RightLeg"));
		Assert.Equal (new Vector3 (0, 30, 0), Angles ("protagonist LeftLeg"));
	}

	[Fact]
	public void DragNeedsAHitBoxAndEndsOnRelease ()
	{
		Program.Load ("mainLevel");
		// x = 250 falls between the boxes at 200 and 300, so no box is hit and both limbs keep
		// their starting yaw.
		Run ("250,100", "M+", "250,90", "", "");
		Assert.Equal (new Vector3 (0, 10, 0), Angles ("protagonist LeftArm"));
		Assert.Equal (new Vector3 (0, 20, 0), Angles ("protagonist RightLeg"));
		// After M- the last frames are expected to leave LeftArm at the angle reached while
		// dragging.
		Run ("200,100", "M+", "200,90", "", "", "M-", "", "");
		Assert.Equal (new Vector3 (2, 10, 0), Angles ("protagonist LeftArm"));
	}

	[Fact]
	public void RReleasedRestoresLimbs ()
	{
		Program.Load ("mainLevel");
		string[] limbs = { "RightArm", "LeftArm", "RightLeg", "LeftLeg", "Chest" };
		Func<Vector3[]> pose = () => Array.ConvertAll (limbs, limb => Angles ("protagonist " + limb));
		var start = pose ();
		for (int count = 0; limbs.Length > count; count++)
			Run (100 * count + 100 + ",100", "M+", 100 * count + 100 + ",110", "", "M-");
		Assert.All (pose (), (angles, count) => Assert.NotEqual (start [count], angles));
		Run ("R-");
		Assert.Equal (start, pose ());
	}

	[Fact]
	public void PlayerEnteringTableTriggerRemovesFloorAndTable ()
	{
		Program.Load ("mainLevel");
		// Underscores stand for spaces, because Frame replaces them before Find.
		Run ("Player_1>Table_Trigger");
		Assert.Null (GameObject.Find ("ByeFloor"));
		Assert.Null (GameObject.Find ("Table"));
	}

	[Fact]
	public void PlayerEnteringEndTriggerLoadsEnd ()
	{
		Program.Load ("mainLevel");
		Run ("Player_1>End_Trigger");
		Assert.Equal ("End", Application.loadedLevelName);
	}

	[Fact]
	public void TriggersIgnoreOtherColliders ()
	{
		Program.Load ("mainLevel");
		Run ("Table>Table_Trigger ByeFloor>End_Trigger");
		Assert.NotNull (GameObject.Find ("ByeFloor"));
		Assert.NotNull (GameObject.Find ("Table"));
		Assert.Equal ("mainLevel", Application.loadedLevelName);
	}

	[Fact]
	public void EachFrameLogsMousePosition ()
	{
		Program.Load ("mainLevel");
		// The test calls Frame rather than Main, so only the lines that the behaviours write are
		// captured, formatted by Vector3.ToString.
		var output = new StringWriter ();
		var console = Console.Out;
		Console.SetOut (output);
		Run ("7,9", "8,9");
		Console.SetOut (console);
		Assert.Equal (new[] { "(7.0, 9.0, 0.0)", "(8.0, 9.0, 0.0)" }, output.ToString ().Split (Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
	}
}
