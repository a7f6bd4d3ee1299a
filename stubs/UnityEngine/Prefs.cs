// Stand-in for the Unity engine (UnityEngine): PlayerPrefs kept in a file, the device's id, and WWW requests over HTTP.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;

		// the file that PLAYERPREFS names, by default under the user's home folder
		static string FilePath
		{
			get
			{
				return Environment.GetEnvironmentVariable("PLAYERPREFS")
					?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".catorize", "playerprefs.json");
			}
		}

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null || loadedFrom != FilePath)
				{
					loadedFrom = FilePath;
					values = File.Exists(loadedFrom) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(loadedFrom)) : new Dictionary<string, string>();
				}
				return values;
			}
		}

		internal static void Reload() { values = null; }
		public static string GetString(string key) { string v; return Values.TryGetValue(key, out v) ? v : ""; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static int GetInt(string key) { int v; return int.TryParse(GetString(key), out v) ? v : 0; }
		/// <summary>
		/// Ints are stored as their text, so GetString of an int key returns its digits and GetInt
		/// parses a numeric string key; Unity keeps the types apart and returns the default on a
		/// mismatch.
		/// </summary>
		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

		public static void Save()
		{
			string text = JsonSerializer.Serialize(Values);
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(loadedFrom)));
			File.WriteAllText(loadedFrom, text);
		}
	}

	public static class SystemInfo
	{
		// stable for this machine
		public static string deviceUniqueIdentifier
		{
			get { return File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName; }
		}
	}

	public sealed class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}

	// a real HTTP request (GET, or POST of the form's fields) sent in the background
	public sealed class WWW
	{
		/// <summary>
		/// Requests here fail after three seconds; Unity's WWW has no such timeout.
		/// </summary>
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(3) };
		readonly Task<string> request;

		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form)
		{
			request = Task.Run(async () =>
			{
				HttpResponseMessage response = form == null ? await client.GetAsync(url) : await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
				return await response.EnsureSuccessStatusCode().Content.ReadAsStringAsync();
			});
		}

		public bool isDone { get { return request.IsCompleted; } }
		public string text { get { return request.IsCompletedSuccessfully ? request.Result : ""; } }
		public string error { get { return request.IsFaulted ? request.Exception.InnerException.Message : request.IsCanceled ? "timed out" : null; } }
		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
	}
}
