/*
 * Drives single scripts directly through the host, without Play's game start. One test checks how
 * ActiveControl switches an object off and on. The other checks the tracking URL that
 * GoogleAnalytics builds under different settings, time zones and cultures.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests
{
	[Fact]
	public void ActiveControlChangesAndReportsActive()
	{
		// the scene builder runs when Host.Start loads "Test", creating the Box
		Host.AddScene("Test", () => new GameObject("Box").AddComponent<ActiveControl>());
		Host.Start("Test");
		ActiveControl box = GameObject.Find("Box").GetComponent<ActiveControl>();
		// after the first switch the Box is inactive, so GameObject.Find no longer returns it
		box.ChangeActive();
		Assert.False(box.Status());
		Assert.Null(GameObject.Find("Box"));
		box.ChangeActive();
		Assert.True(box.Status());
	}

	[Fact]
	public void GoogleAnalyticsBuildsTheTrackingUrlOnlyOnceSet()
	{
		// before Settings is called, LogEvent returns null
		Assert.Null(GoogleAnalytics.LogEvent("Menu"));
		GoogleAnalytics.Settings("UA-1", "catorize.example");
		string url = GoogleAnalytics.LogEvent("Menu", "Button", "Click", "Rate", 5);
		Assert.StartsWith("http://www.google-analytics.com/__utm.gif?", url);
		Assert.Contains("utmhn=catorize.example", url);
		Assert.Contains("utme=5(Button*Click*Rate)(5)", url);
		Assert.Contains("utmt=event", url);
		Assert.Matches(@"__utmz%3D\d+\.\d+\.2\.2\.2\.utmcsr", url);
		string zone = System.Environment.GetEnvironmentVariable("TZ");
		// a non-UTC zone, with the cache cleared so it is read, checks that the utma time is still
		// Unix seconds in UTC
		System.Environment.SetEnvironmentVariable("TZ", "Asia/Tokyo");
		System.TimeZoneInfo.ClearCachedData();
		try
		{
			long ticks = long.Parse(Regex.Match(GoogleAnalytics.LogEvent("Menu"), @"__utma%3D\d+\.\d+\.(\d+)\.").Groups[1].Value);
			Assert.InRange(ticks, System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 5, System.DateTimeOffset.UtcNow.ToUnixTimeSeconds());
		}
		finally { System.Environment.SetEnvironmentVariable("TZ", zone); System.TimeZoneInfo.ClearCachedData(); }
		CultureInfo culture = CultureInfo.CurrentCulture;
		// utmul follows the current culture, here Arabic (Saudi Arabia)
		CultureInfo.CurrentCulture = new CultureInfo("ar-SA");
		try { Assert.Contains("utmul=ar-SA", GoogleAnalytics.LogEvent("Menu")); }
		finally { CultureInfo.CurrentCulture = culture; }
		GoogleAnalytics.Settings("UA-1", string.Empty);
	}
}
