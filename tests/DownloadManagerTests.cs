/*
 * Tests DownloadManager.GetText, which is given a WWW for one fixed URL and must end, after some
 * frames, in either its text callback or its error callback. A test sets the process-wide
 * UNITY_WWW_ROOT variable to a temporary folder and lays the file out there under the URL's path,
 * config/download_test.txt. Each callback only fills a field, and TestWorld.RunUntil advances
 * frames until one of the two fields is set. The constructor resets the world, and Dispose puts
 * the variable back.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// DownloadManager waits for the WWW download over frames, then calls back once with the text
/// or the error.
/// </summary>
public class DownloadManagerTests : IDisposable
{
	const string Url = "https://content.example/config/download_test.txt";
	/// <summary>
	/// Read once when the test object is built, so Dispose can restore whatever value the process
	/// had before this test overwrote it.
	/// </summary>
	readonly string oldRoot = Environment.GetEnvironmentVariable("UNITY_WWW_ROOT");
	string text;
	string error;

	public DownloadManagerTests() { TestWorld.Fresh(); }

	public void Dispose() { Environment.SetEnvironmentVariable("UNITY_WWW_ROOT", oldRoot); }

	void Download()
	{
		// Neither callback is checked for a second call here: each one just stores its argument,
		// and the assertions read only the last value.
		DownloadManager.GetText(new WWW(Url), s => text = s, e => error = e);
	}

	[Fact]
	public void AServedFileComesBackAsText()
	{
		string root = Path.Combine(Path.GetTempPath(), "www-" + Path.GetRandomFileName());
		Directory.CreateDirectory(Path.Combine(root, "config"));
		File.WriteAllText(Path.Combine(root, "config", "download_test.txt"), "{\"tutorial\": false}");
		Environment.SetEnvironmentVariable("UNITY_WWW_ROOT", root);

		Download();

		// RunUntil must report that its condition was met. If it does not, neither callback ran
		// before it stopped.
		Assert.True(TestWorld.RunUntil(() => text != null || error != null));
		Assert.Equal("{\"tutorial\": false}", text);
		Assert.Null(error);
	}

	[Fact]
	public void WithoutAServerTheErrorComesBack()
	{
		// Removing the variable leaves no folder to serve from, so the same URL has to come back
		// through the error callback, with a non-empty message and no text.
		Environment.SetEnvironmentVariable("UNITY_WWW_ROOT", null);

		Download();

		Assert.True(TestWorld.RunUntil(() => text != null || error != null));
		Assert.False(string.IsNullOrEmpty(error));
		Assert.Null(text);
	}
}
