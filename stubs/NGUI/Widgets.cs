// Stand-in for the NGUI UI library's widgets and helpers that the game uses: UILabel, UISprite,
// UISlicedSprite, UISlider, TweenPosition, NGUIDebug and NGUITools. Nothing is drawn; the host's
// "show" command prints what they hold.
using System;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
}

public class UISlicedSprite : UISprite
{
}

public class UISlider : MonoBehaviour
{
	public float sliderValue;
}

/// <summary>
/// Moves its object's localPosition to a target over a duration of real time, so that it also
/// moves while time is frozen.
/// </summary>
public class TweenPosition : MonoBehaviour
{
	public Vector3 from;
	public Vector3 to;
	public float duration;
	float elapsed;

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tween = go.GetComponent<TweenPosition>();
		if (tween == null) tween = go.AddComponent<TweenPosition>();
		tween.from = go.transform.localPosition;
		tween.to = pos;
		tween.duration = duration;
		tween.elapsed = 0;
		return tween;
	}

	void Update()
	{
		if (elapsed >= duration) return;
		elapsed += Engine.frameTime;
		float t = Math.Min(1, elapsed / duration);
		transform.localPosition = from + (to - from) * t;
	}
}

public static class NGUIDebug
{
	public static void Log(string text)
	{
		Console.WriteLine(text);
	}
}

public static class NGUITools
{
	/// <summary>
	/// Both ends are included.
	/// </summary>
	public static int RandomRange(int min, int max)
	{
		return UnityEngine.Random.Range(min, max + 1);
	}
}
