using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Starts the example at the menu and gives it a person's commands, keeping what it printed.
/// </summary>
static class Play
{
	public static string Run (params string[] commands)
	{
		globalVar.money = globalVar.zombiekills = 0;
		globalVar.soundbool = AudioListener.pause = false;
		Time.timeScale = 1;
		Example.Start ();
		return Then (commands);
	}

	public static string Then (params string[] commands)
	{
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		foreach (string command in commands)
			Example.Do (command);
		return output.ToString ();
	}

	public static GameObject Find (string name) { return GameObject.Find (name); }
	public static Vector3 At (string name) { return Find (name).transform.position; }
	public static string Texture (string name) { return Find (name).guiTexture.texture.name; }
}
