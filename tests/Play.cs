// Test helpers: each test starts from cleared saves and a fresh scene, then gives the host's
// commands, as a player would type them.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	public static List<string> Start (string scene, params string[] commands)
	{
		Engine.Reset();
		mute.mute1 = false;
		Host.Run("load " + scene);
		return Do(commands);
	}

	// Runs the commands; no script may throw meanwhile.
	public static List<string> Do (params string[] commands)
	{
		List<string> lines = Host.Run(commands);
		Assert.DoesNotContain(lines, l => l.StartsWith("exception"));
		return lines;
	}

	// Lifts the first load and puts each load present on the truck, then taps the start button.
	public static void Level (string scene)
	{
		Start(scene, "wait 0.1", "press Cube1", "drag 300 400", "release");
		for (int i = 1; GameObject.Find("Cube" + i) != null; i++)
			Do("trigger truck3(Clone) Cube" + i);
		Do("click 1100 40", "wait 0.1");
	}

	// A swipe down on the gear lever.
	public static void Reverse ()
	{
		Rect lever = Find("gearlever").guiTexture.GetScreenRect();
		Do("press gearlever", "drag " + (int)lever.x + " " + ((int)lever.y - 50), "release");
	}

	// The product ids that the store asked the billing stand-in for, as it printed them.
	public static string[] Asked (List<string> lines, string what)
	{
		string head = "GoogleIAB: " + what + " asked for ";
		return lines.Find(l => l.StartsWith(head)).Substring(head.Length).Split(", ");
	}

	public static GameObject Find (string name)
	{
		return Scenes.Named(name);
	}

	// Whether GUITexture NAME lies wholly on the screen, where a player can tap it.
	public static bool OnScreen (string name)
	{
		Rect r = Find(name).guiTexture.GetScreenRect();
		return r.x >= 0 && r.y >= 0 && r.x + r.width <= Screen.width && r.y + r.height <= Screen.height;
	}

	public static JControlledCar Truck { get { return GameObject.Find("truck3(Clone)").GetComponent<JControlledCar>(); } }

	public static WheelCollider Wheel (string name)
	{
		return Scenes.Named("wheel" + name).GetComponent<WheelCollider>();
	}

	public static bool Drawn (string text)
	{
		return Engine.drawn.Exists(d => d.EndsWith(" " + text));
	}
}
