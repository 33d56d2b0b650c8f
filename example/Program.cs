// The start: does the engine's part, building each level's objects and running a frame for each line of input.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The order of limbTags sets each limb's layout: at index count, the protagonist limb starts at
/// yaw 10 * count and its hit box sits at x = 100 * count + 100. For example, RightLeg at index 2
/// starts at yaw 20 with its box at (300, 100, 10).
/// </summary>
public static class Program {
	static readonly string[] limbTags = { "RightArm", "LeftArm", "RightLeg", "LeftLeg", "Chest" };

	public static void Main (string[] args)
	{
		// The first argument names the starting level, and Start is used when there is none. The
		// loop ends when ReadLine returns null at the end of input.
		Load (args.Length > 0 ? args [0] : "Start");
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Frame (line);
			// After each frame, prints the level name, then one line per object: its name, its
			// local angles, its clip if it has an Animation, and off:TypeName for each disabled
			// Behaviour. The Where filter drops the null clip.
			Console.WriteLine (Application.loadedLevelName);
			foreach (var o in GameObject.scene) {
				var off = o.components.OfType<Behaviour> ().Where (b => !b.enabled).Select (b => "off:" + b.GetType ().Name);
				Console.WriteLine ("  " + string.Join (" ", new[] { o.name, o.transform.localEulerAngles.ToString (), o.animation?.clip }.Concat (off).Where (s => s != null)));
			}
		}
	}

	public static void Load (string level)
	{
		// Clears the scene first, so objects from the previous level can't be returned by Find or
		// by tag lookups.
		GameObject.scene.Clear ();
		Application.loadedLevelName = level;
		if (level == "Start")
			new GameObject ("Start Screen").AddComponent<StartGameScript> ();
		if (level == "Tutorial")
			new GameObject ("Tutorial Screen").AddComponent<TutorialScript> ();
		// Start and Tutorial get one object each, and any other name, such as End, leaves an empty
		// scene.
		if (level != "mainLevel")
			return;
		var player = new GameObject ("Player 1") { tag = "Player" };
		player.AddComponent<Collider> ();
		player.AddComponent<CharacterMotor> ();
		player.AddComponent<MouseLook> ();
		player.AddComponent<FPSInputController> ();
		var protagonist = new GameObject ("protagonist_v5");
		protagonist.AddComponent<Animation> ();
		protagonist.AddComponent<Animate> ();
		var camera = new GameObject ("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<MouseLook> ();
		// C# evaluates the left side first, so MenuControl is added before Camera and then
		// receives it.
		camera.AddComponent<MenuControl> ().Main = camera.AddComponent<Camera> ();
		camera.AddComponent<Reset> ();
		camera.AddComponent<Test> ();
		var doll = new GameObject ("voodoo_2:mixamorig:Hips");
		doll.transform.position = new Vector3 (0, 100, 100);
		for (int count = 0; limbTags.Length > count; count++) {
			string limbTag = limbTags [count];
			// Each protagonist limb carries the same tag that its control stores in limbTag.
			new GameObject ("protagonist " + limbTag) { tag = limbTag }.transform.localEulerAngles = new Vector3 (0, 10 * count, 0);
			var limb = new GameObject ("voodoo " + limbTag);
			// Transform composes no hierarchy, so Physics.Raycast uses the box position below as
			// it stands, despite these parents.
			limb.transform.parent = doll.transform;
			var box = new GameObject (limbTag + " box") { tag = limbTag + "Box" };
			box.transform.parent = limb.transform;
			box.transform.position = new Vector3 (100 * count + 100, 100, 10);
			box.AddComponent<Collider> ();
			var control = box.AddComponent<VoodooLimbsControl> ();
			control.limbTag = limbTag;
			// hitBox is the box's own tag, such as RightLegBox.
			control.hitBox = box.tag;
		}
		new GameObject ("ByeFloor").AddComponent<Collider> ();
		new GameObject ("Table").AddComponent<Collider> ();
		new GameObject ("Table Trigger").AddComponent<TableTrigger> ();
		new GameObject ("End Trigger").AddComponent<EndState> ();
	}

	// Words: W+/W- a key pressed/released, M+/M- the left button, X,Y the mouse moved, Name>Trigger a collider entering a trigger.
	public static void Frame (string line)
	{
		string level = Application.loadedLevelName;
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		foreach (var word in words.Where (w => !w.Contains ('>'))) {
			// A word with one comma is a mouse position, such as 302,103 giving (302, 103, 0).
			// Otherwise the first letter is parsed as a KeyCode, and + records a press while any
			// other second character records a release.
			var point = word.Split (',');
			if (point.Length == 2)
				Input.mousePosition = new Vector3 (float.Parse (point [0]), float.Parse (point [1]), 0);
			else if (word == "M+")
				Input.mouseDown = true;
			else if (word == "M-")
				Input.mouseUp = true;
			else
				(word [1] == '+' ? Input.keysDown : Input.keysUp).Add (Enum.Parse<KeyCode> (word.Substring (0, 1)));
		}
		// Runs Start on new behaviours and then Update, and clears this frame's presses
		// afterwards, so input must be set before this call.
		PlayerLoop.Run ();
		// Triggers come after the frame's Start calls, which look up what the triggers act on.
		foreach (var names in words.Where (w => w.Contains ('>')).Select (w => w.Replace ('_', ' ').Split ('>')))
			GameObject.Find (names [1]).SendMessage ("OnTriggerEnter", GameObject.Find (names [0]).GetComponent<Collider> ());
		// A LoadLevel call made during the frame rebuilds the scene here, and the new objects get
		// their Start calls in the next frame.
		if (Application.loadedLevelName != level)
			Load (Application.loadedLevelName);
	}
}
