using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests {
	static readonly Vector3 zero = new Vector3 (0, 0, 0);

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
		Run ("M+");
		Assert.Equal ("Tutorial", Application.loadedLevelName);
	}

	[Fact]
	public void TutorialClickLoadsMainLevel ()
	{
		Program.Load ("Tutorial");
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
	}

	[Fact]
	public void FReleasedSwapsControlToDoll ()
	{
		Program.Load ("mainLevel");
		Run ("F-");
		Assert.Equal (new[] { false, false, false, false }, ControlsEnabled ());
		Assert.Equal ("up", Clip ());
		Assert.Equal (new Vector3 (-45, 0, 0), Angles ("Main Camera"));
	}

	[Fact]
	public void DraggingHitBoxTurnsDollAndProtagonistLimb ()
	{
		Program.Load ("mainLevel");
		Run ("300,100", "M+", "302,103", "", "");
		Assert.Equal (new Vector3 (-2, 0, -2), Angles ("voodoo RightLeg"));
		Assert.Equal (new Vector3 (-2, 0, -2), Angles ("protagonist RightLeg"));
		Assert.Equal (zero, Angles ("protagonist LeftLeg"));
	}

	[Fact]
	public void RReleasedRestoresLimbs ()
	{
		Program.Load ("mainLevel");
		Run ("500,100", "M+", "500,110", "", "M-");
		Assert.Equal (new Vector3 (-1, 0, 0), Angles ("protagonist Chest"));
		Run ("R-");
		Assert.Equal (zero, Angles ("protagonist Chest"));
	}

	[Fact]
	public void PlayerEnteringTableTriggerRemovesFloorAndTable ()
	{
		Program.Load ("mainLevel");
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
	public void EachFrameLogsMousePosition ()
	{
		Program.Load ("mainLevel");
		var output = new StringWriter ();
		var console = Console.Out;
		Console.SetOut (output);
		Run ("7,9", "8,9");
		Console.SetOut (console);
		Assert.Equal (new[] { "(7.0, 9.0, 0.0)", "(8.0, 9.0, 0.0)" }, output.ToString ().Split (Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
	}
}
