// Stand-in for the NerdFlurry analytics plug-in: nothing goes to a network; each call prints one
// line with the event and its parameters.
using System;
using System.Collections.Generic;
using System.Linq;

public class NerdFlurry
{
	public void StartSession(string apiKey)
	{
		Console.WriteLine("Flurry: session started");
	}

	public void LogEvent(string eventName, bool timed)
	{
		Console.WriteLine("Flurry: " + eventName);
	}

	public void LogEvent(string eventName, Dictionary<string, string> parameters, bool timed)
	{
		Console.WriteLine("Flurry: " + eventName + " {" + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)) + "}");
	}

	public void EndSession()
	{
		Console.WriteLine("Flurry: session ended");
	}
}
