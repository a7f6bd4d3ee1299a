// Stand-in for the ALCloud plug-in (events and ads): a service, not rebuilt; events are logged with Debug.Log, and it holds no ad, so nothing is ever shown.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class ALCloud
{
	public static bool bAdShowing = false;
	public static float fAdLastShow = 0;
	public static float fAdTimeLimit = 60;
	public static int iAdPriority = 0;

	public static void Event(string eventName, Dictionary<string, object> parameters)
	{
		Debug.Log("ALCloud: Event " + eventName + " " + string.Join(",", parameters.Select(p => p.Key + "=" + p.Value)));
	}

	public static void AdGet(string type) { Debug.Log("ALCloud: AdGet " + type); }
	public static void AdShow() { Debug.Log("ALCloud: AdShow, no ad"); }
}
