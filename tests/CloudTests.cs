using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

// the progress sync, played from the start against the cloud stand-in
public class CloudTests : Play
{
	readonly HttpListener server;
	readonly string url;

	public CloudTests()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		server = CloudServer.Start(port);
		url = "http://127.0.0.1:" + port + "/Catorize/Cloud";
		Environment.SetEnvironmentVariable("CATORIZE_CLOUD", url);
	}

	public override void Dispose()
	{
		server.Close();
		base.Dispose();
	}

	// what the stand-in keeps for this device, once the game's post has reached it
	string Cloud(string expected)
	{
		string data = "";
		// polls up to 100 times, 50 ms apart (about 5 s), and stops once the text appears; with no
		// match it returns the last reply, so a DoesNotContain check waits out the full 5 s
		for (int i = 0; i < 100 && !data.Contains(expected); i++, Thread.Sleep(50))
		{
			var form = new FormUrlEncodedContent(new[] { new System.Collections.Generic.KeyValuePair<string, string>("id", SystemInfo.deviceUniqueIdentifier) });
			data = new HttpClient().PostAsync(url + "/Open", form).Result.Content.ReadAsStringAsync().Result;
		}
		return data;
	}

	[Fact]
	public void ProgressWonOnOneDeviceFileIsLoadedFromTheCloudIntoAFreshOne()
	{
		Level("Level.1-1");
		Main.itSaveSettingInCloud = 0;
		Win();
		Assert.Contains("\"1, 1\":5", Cloud("\"1, 1\":5"));
		// a new, empty prefs file makes the restart find no local progress, and Dispose deletes
		// only the first file, hence the delete below
		Environment.SetEnvironmentVariable("PLAYERPREFS", prefs + ".fresh");
		Main.iSave = new int[6, 17];
		Game.Start("Preload");
		Do("wait 0.1");
		File.Delete(prefs + ".fresh");
		Assert.Contains("Cloud Fresh... Save to Local", Log);
		Assert.Equal(5, Main.iSave[1, 1]);
	}

	[Fact]
	public void ALocalCopyNewerThanTheCloudsIsKept()
	{
		Menu();
		Assert.Contains("\"1, 1\":0", Cloud("\"1, 1\":0"));
		Level("Level.1-1");
		Win();
		Assert.DoesNotContain("\"1, 1\":5", Cloud("\"1, 1\":5"));
		Main.iSave = new int[6, 17];
		Game.Start("Preload");
		Do("wait 0.1");
		Assert.DoesNotContain("Cloud Fresh", Log);
		Assert.Equal(5, Main.iSave[1, 1]);
	}
}
