// Drives a scene the way the host does, with its own commands, and records what it printed.
using System;
using System.IO;
using UnityEngine;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play
{
	StringWriter output = new StringWriter();
	int seen;

	/// <summary>
	/// A new start of the program on the given stored values ("key=value", an int when it parses).
	/// </summary>
	public Play(string scene, params string[] prefs)
	{
		PlayerPrefs.UseFile(null);
		foreach (string pref in prefs)
		{
			string[] kv = pref.Split('=');
			int n;
			if (int.TryParse(kv[1], out n)) PlayerPrefs.SetInt(kv[0], n);
			else PlayerPrefs.SetString(kv[0], kv[1]);
		}
		UnityEngine.Random.seed = 1;
		Console.SetOut(output);
		Program.Start(scene);
	}

	/// <summary>
	/// Runs the commands and returns what was printed since the last call.
	/// </summary>
	public string Do(params string[] commands)
	{
		foreach (string command in commands) Program.Execute(command);
		string all = output.ToString();
		string printed = all.Substring(seen);
		seen = all.Length;
		return printed;
	}

	/// <summary>
	/// Starts again, keeping the stored values, as a second run of the program does.
	/// </summary>
	public void Restart(string scene)
	{
		Program.Start(scene);
	}

	public static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	public static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}
}
