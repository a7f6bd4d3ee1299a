using System.Collections;
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Builds a tracking-pixel request URL. Sending needs the instance registered in Awake.
/// </summary>
public sealed class GoogleAnalytics : MonoBehaviour
{
	// the settings
	static string domain = string.Empty;
	static string accountid;
    public static GoogleAnalytics instance;
    public void Awake() { instance = this; }
    public static GoogleAnalytics Instance { get { return instance; } }
	// Request params
	static Hashtable requestParams = new Hashtable();

    public static void Settings(string p_accountid, string p_domain)
    {
        domain = p_domain;
        accountid = p_accountid;
    }

    public static void LogPage(string page)
    {
        string url = LogEvent(page, string.Empty, string.Empty, string.Empty, 0);
        // LogEvent returns null when settings are missing. Nothing is sent when no instance
        // exists.
        if (url != null && instance != null) instance.StartCoroutine(instance.SendData(url));
    }

    public static void Event(string page,
			  string category = "",
			  string action = "",
			  string opt_label = "",
			  int opt_value = 0)
    {
    }

    public static string LogEvent(string page,
			  string category = "",
			  string action = "",
			  string opt_label = "",
			  int opt_value = 0)
    {
        // Settings must be called with a non-empty domain before anything is logged.
        if (domain.Length == 0) { Debug.Log("GoogleAnalytics settings not set!"); return null; };

        // Generate Visitor unique ID, normally your server-side cookie
        long guid = UnityEngine.Random.Range(10000000, 99999999);
        long unique_id = UnityEngine.Random.Range(1000000000, 2000000000);
        // More server-side cookies
        long ticks = GetEpochTime();

        // Cookie conversions
        string eq = "%3D";
        string delim = "%7C";
        // Shape: guid.unique_id.ticks.ticks.ticks.2, for example
        // 12345678.1500000000.1400000000.1400000000.1400000000.2, followed by escaped separators.
        string utma = guid + "." + unique_id + "." + ticks + "." + ticks + "." + ticks + ".2" + WWW.EscapeURL(";") + WWW.EscapeURL("+");
        string utmz = "utmcsr" + eq + "(direct)" + delim + "utmccn" + eq + "(direct)" + delim + "utmcmd" + eq + "(none)" + WWW.EscapeURL(";");
        string utmv = guid + "." + ticks + ".2.2.2." + utmz;

        // An empty page name falls back to the loaded scene name.
        if (page.Length == 0) { page = Application.loadedLevelName; };

        // Create the request params
        requestParams.Clear();
        requestParams.Add("utmwv", "4.6.5");						// Tracker version
        requestParams.Add("utmn", unique_id.ToString());			// Unique ID generated for each GIF request to prevent caching of the GIF image.
        requestParams.Add("utmhn", WWW.EscapeURL(domain));	// Domain
        requestParams.Add("utmcs", @"ISO-8859-1");					// Character encoding render as
        requestParams.Add("utmsr", Screen.currentResolution.width.ToString() + "x" + Screen.currentResolution.height.ToString());			// Screen resolution	
        requestParams.Add("utmsc", @"24-bit");						// Color depth
        // This stores a CultureInfo object. The concatenation below turns it into its culture
        // name.
        requestParams.Add("utmul", CultureInfo.CurrentCulture);		// Language
        requestParams.Add("utmje", @"0");								// Java enabled
        requestParams.Add("utmfl", @"-");							// Flash version
        requestParams.Add("utmdt", WWW.EscapeURL(page));		// Page title
        requestParams.Add("utmhid", unique_id.ToString());			// A random number used to link Analytics GIF requests with AdSense (random 32bit)
        requestParams.Add("utmr", @"-");								// Referral. Required for tracking conversions and advocate referrals, and, for incorporating clickthrough data into the AdSense revenue gathered on your site.
        requestParams.Add("utmp", page);							// Page request of the current page
        requestParams.Add("utmac", accountid);						// Account ID
        requestParams.Add("utmcc", "__utma" + eq + utma + "__utmz" + eq + utmv);		// Cookie values. This request parameter sends all the cookies requested from the page.

        // Event fields are added only when both category and action are non-empty. The value is
        // sent only with a label. For example, category "ui", action "click", label "play" and
        // value 3 give 5(ui*click*play)(3).
        if (category.Length > 0 && action.Length > 0)
        {
            string utme = "5(" + category + "*" + action;
            if (opt_label.Length > 0)
            {
                utme += "*" + opt_label + ")(" + opt_value.ToString() + ")";
            }
            else
            {
                utme += ")";
            }
            requestParams.Add("utme", utme);
            requestParams.Add("utmt", "event");
        }
        
        // Get URI
        ArrayList p = new ArrayList();
        // Hashtable enumeration order is not insertion order, so the parameter order in the URL is
        // unspecified.
        foreach (string k in requestParams.Keys)
        {
            p.Add(k + "=" + requestParams[k]);
        }
		string url = "http://www.google-analytics.com/__utm.gif?" + string.Join("&", (string[])p.ToArray(typeof(string)));
        return url;
    }
    IEnumerator SendData(string url)
    {
        WWW www = new WWW(url);
        yield return www;
        // Prints the response body to the log.
        print(www.text);
    }

    private static long GetEpochTime()
    {
        DateTime dt_now = System.DateTime.UtcNow;
        DateTime dt_utc0 = System.Convert.ToDateTime(@"1/1/1970 0:00:00 AM", CultureInfo.InvariantCulture);
        TimeSpan t_result = dt_now.Subtract(dt_utc0);
        // Whole seconds since the Unix epoch. For example, 1 day 2 h 3 m 4 s gives (24+2)*3600 +
        // 3*60 + 4 = 93784.
        long ticks = (t_result.Days * 24 + t_result.Hours) * 60 * 60 + t_result.Minutes * 60 + t_result.Seconds;
        return ticks;
    }

}
