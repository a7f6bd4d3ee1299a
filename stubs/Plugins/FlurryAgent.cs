// Stand-in for the Flurry analytics plug-in: a service, not rebuilt; each call is logged with Debug.Log.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class FlurryAgent : MonoBehaviour
{
	public static void StartSession(string apiKey) { Debug.Log("Flurry: StartSession"); }
	public static void EndSession() { Debug.Log("Flurry: EndSession"); }
	public static void LogEvent(string eventName, bool timed) { Debug.Log("Flurry: LogEvent " + eventName); }
	public static void LogEvent(string eventName, Dictionary<string, string> parameters, bool timed)
	{
		Debug.Log("Flurry: LogEvent " + eventName + " " + string.Join(",", parameters.Select(p => p.Key + "=" + p.Value)));
	}
}
