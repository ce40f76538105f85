// The game's scenes, built in code as the engine would load them: the objects that the scripts
// look up or take as fields, with the values a scene would set. Art is a blank placeholder.
using System;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Engine.scenes["splash"] = Splash;
	}

	static GameObject Obj(string name, GameObject parent, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static void Splash()
	{
		Obj("Splash", null).AddComponent<SplashScript>();
	}
}
