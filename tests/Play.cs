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

	/// <summary>
	/// Starts the example's game layout (level 2) straight away.
	/// </summary>
	public static string Game (params string[] commands)
	{
		Run ();
		Scene.Load (2);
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
	public static int Count (string name) { return Scene.objects.FindAll (o => o.name == name).Count; }
	public static string Text (string name) { GUIText t = Find (name).GetComponent<GUIText> (); return t.enabled ? t.text : null; }
	public static bool Shows (string name) { return Find (name).guiTexture.enabled; }
	public static string Texture (string name) { return Find (name).guiTexture.texture.name; }
}
